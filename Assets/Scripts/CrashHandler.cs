/*
 * When a collider tagged Enemy enters this trigger, spawns an explosion at its pose, hides it and
 * the train, and shows the fail panel.
 */
using UnityEngine;

[System.Serializable]
public class CrashHandler : MonoBehaviour {
    public Transform explosion;
    public GameObject train;
    public GameObject failPanel;
    
	public void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag == "Enemy") {
            Instantiate(explosion, col.transform.position, col.transform.rotation);
            col.gameObject.SetActive(false);
            train.SetActive(false);
            failPanel.SetActive(true);
        }
    }
}
