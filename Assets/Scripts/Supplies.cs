/*
 * Spins slowly and has two trigger outcomes. The object named Airplane-Wing collects it for a
 * point, while touching anything tagged Terrain sets Airplane.fail and deactivates it.
 */
using System.Collections;
using UnityEngine;

public class Supplies : MonoBehaviour
{


    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        transform.Rotate(0, 1, 0, Space.World);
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
            // Disabling the collider stops further trigger events during the one-second wait, so
            // the same supply cannot score again or then hit Terrain.
            GetComponent<Collider>().enabled = false;
            yield return new WaitForSeconds(1);
            Destroy(transform.gameObject);
        }
        if (reg.gameObject.tag == "Terrain")
        {
            print("touch down");
            Airplane.fail = true;
            transform.gameObject.SetActive(false);
        }
    }
}
