/*
 * Turns the object 30 degrees about Y each physics step, not time-scaled.
 */
using UnityEngine;

[System.Serializable]
public class IntroProp : MonoBehaviour {	
	public void Start() {}
	public void FixedUpdate() {
        transform.Rotate(0,30,0);
    }
}
