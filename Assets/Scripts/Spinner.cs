/*
 * Rotates the object continuously; speedX, speedY and speedZ are degrees per second on each axis.
 */
using UnityEngine;  

[System.Serializable]
public class Spinner : MonoBehaviour {
    public int speedX, speedY, speedZ;

    public void FixedUpdate() {
        transform.Rotate(speedX * Time.deltaTime, speedY * Time.deltaTime, speedZ * Time.deltaTime);
    }
}
