/*
 * Spins about world Y. When the object named Airplane-Wing enters its trigger, it adds a point,
 * plays sound and particles, hides its Halo and renderer, and destroys itself one second later.
 */
using System.Collections;
using UnityEngine;

public class Token : MonoBehaviour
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
            yield return new WaitForSeconds(1);
            Destroy(transform.gameObject);
        }
    }
}
