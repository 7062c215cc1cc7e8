/*
 * Flies a projectile straight ahead; if a trigger named Airplane-Wing touches it, it tips once and
 * speeds up. Its next collision then either adds to the score or sets the shared fail flag and
 * hides target.
 */
using UnityEngine;

[System.Serializable]
public class Rocket : MonoBehaviour {
	public bool broken;
	public bool rotTick;

	public GameObject explosion;
	public GameObject target;

	public int speed = 20;

	public void Start() {
		broken = false;
		rotTick = true;
	}
	public void FixedUpdate() {
		transform.Translate(Vector3.forward * Time.deltaTime * speed);
  		// rotTick limits the 20-degree pitch about local X and the speed change to the first
  		// physics step after breaking.
  		if(broken && rotTick) {
    		Quaternion to = transform.rotation;
    		transform.rotation = to * Quaternion.AngleAxis(20, Vector3.right);
    		speed = 30;
    		rotTick = false;
  		}
 	}
 	public void OnTriggerEnter(Collider reg) {
  		if(reg.gameObject.name == "Airplane-Wing") {
   			broken = true;  
  		} 
 	}

 	public void OnCollisionEnter(Collision collision) {
  		Instantiate(explosion, transform.position, transform.rotation);
  		if(broken) {
   			Airplane.score += 1;
		} else { 
   			Airplane.fail = true; 
			target.SetActive(false);
		}
  		gameObject.SetActive(false);
	}
}
