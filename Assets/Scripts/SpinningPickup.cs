/*
 * Spins about world Y. When the object named Airplane-Wing enters its trigger, it adds a point,
 * plays sound and particles, and hides its Halo and renderer.
 */
using System.Collections;
using UnityEngine;

public class SpinningPickup : MonoBehaviour
{


    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        transform.Rotate(0, 5, 0, Space.World);
    }

    public virtual IEnumerator OnTriggerEnter(Collider reg)
    {
        if (reg.gameObject.name == "Airplane-Wing")
        {
            Airplane.score++;
            transform.audio.Play();
            transform.particleSystem.Play();
            var halo = (Behaviour) GetComponent("Halo");
            halo.GetType().GetProperty("enabled").SetValue(halo, false, null);
            transform.renderer.enabled = false;
            // The one-second wait before Destroy lets this object's sound and particles play.
            yield return new WaitForSeconds(1);
            Destroy(transform.gameObject);
        }
    }
}
