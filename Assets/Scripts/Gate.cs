/*
 * Spins 5 degrees per physics step until the object named Airplane-Wing enters its trigger. That
 * adds a point, plays sound and particles, stops the spin and deactivates the gate a second later.
 */
using System.Collections;
using UnityEngine;

public class Gate : MonoBehaviour
{
    public bool rotate;

    public virtual void Start()
    {
        rotate = true;
    }

    public virtual void FixedUpdate()
    {
        if (rotate)
            transform.Rotate(0, 5, 0);
    }

    public virtual IEnumerator OnTriggerEnter(Collider reg)
    {
        if (reg.gameObject.name == "Airplane-Wing")
        {
            Airplane.score++;
            transform.audio.Play();
            transform.particleSystem.Play();
            var halo = (Behaviour) GetComponent("Halo");
            // Halo has no public scripting type, so reflection sets its enabled property.
            halo.GetType().GetProperty("enabled").SetValue(halo, false, null);
            rotate = false;
            yield return new WaitForSeconds(1);
            transform.gameObject.SetActive(false);
        }
    }
}
