/*
 * Spawns three-bullet bursts while a 150-unit forward raycast hits a collider and the target is
 * active. The live flag stops FixedUpdate from starting another Fire coroutine until a burst and
 * its cool-down end.
 */
using System.Collections;
using UnityEngine;

public class BulletSpawner : MonoBehaviour
{
    public Transform target;
    public Rigidbody bullet;
    public bool live;
    public float delay;
    public float burstDelay;
    public int range;
    public Vector3 offset;

    public virtual void Start()
    {
        live = false;
        // Pause after each burst, picked once at Start between one and two seconds.
        delay = Random.Range(1.0f, 2.0f);
        burstDelay = 0.2f;
        offset = new Vector3(-5, 0, 0);
    }

    public virtual void FixedUpdate()
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);

        if (Physics.Raycast(transform.position, forward, 150) && !live && target.active)
            StartCoroutine(Fire());
    }

    public virtual IEnumerator Fire()
    {
        live = true;
        // The offset is added in world space and does not rotate with the spawner.
        Instantiate(bullet, transform.position + offset, transform.rotation);
        yield return new WaitForSeconds(burstDelay);
        Instantiate(bullet, transform.position + offset, transform.rotation);
        yield return new WaitForSeconds(burstDelay);
        Instantiate(bullet, transform.position + offset, transform.rotation);
        yield return new WaitForSeconds(delay);
        live = false;
    }
}
