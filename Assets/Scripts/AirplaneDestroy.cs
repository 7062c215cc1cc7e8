using UnityEngine;
public partial class Airplane : MonoBehaviour {
	public void destroyPlayer() {
		Instantiate(explosionPrefab, transform.position, transform.rotation);
		Instantiate(destroyedPrefab, transform.position, transform.rotation);
		PrimaryCam.SetActive(false);
		SecondaryCam.SetActive(true);
		// An inactive plane runs no FixedUpdate, so the fail flag alone would not show the panel.
		failPanel.SetActive(true);
		gameObject.SetActive(false);
	}
}
