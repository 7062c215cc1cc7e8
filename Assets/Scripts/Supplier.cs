/*
 * Climbs at 20 units per second and, every 520 physics steps, spawns a copy of supp pushed along
 * its local up, until target copies (six by default) exist.
 */
using UnityEngine;

public class Supplier : MonoBehaviour
{
    public GameObject supp;
    public int timeflow;
    public int count;
    public int target;

    public virtual void Start()
    {
        timeflow = 0;
        count = 0;
        target = 6;
    }

    public virtual void FixedUpdate()
    {
        transform.Translate(Vector3.up * Time.deltaTime * 20);
        timeflow++;
        // At Unity's default 50 steps per second, 520 steps is 10.4 seconds.
        if (timeflow % 520 == 0 && count < target)
        {
            GameObject supply = Instantiate(supp, transform.position, transform.rotation);
            supply.rigidbody.AddRelativeForce(0, 1200, 0);
            count++;
        }
    }
}
