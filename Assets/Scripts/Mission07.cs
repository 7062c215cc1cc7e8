/*
 * Puts this object at the spawn point with 25 fuel and throttle 40, then reports success when it
 * enters the airfield trigger.
 */
using UnityEngine;
using System.Collections;

public class Mission07 : MonoBehaviour
{
    public GameObject successPanel;
    public GameObject airfield;
    public GameObject spawn;
    
    public bool landFix;
    
    // Use this for initialization
    public virtual IEnumerator	Start () 
    {
        transform.position = spawn.transform.position;
        Airplane.fuel = 25;
        Airplane.throttle = 40; 
        Airplane.targets = 0;
        landFix = false;
        // Until this one-second wait ends, landFix is false, so touching the airfield right after
        // spawning does not count.
        yield return new WaitForSeconds(1f);
        landFix = true;
    }
    
    public virtual	void	OnTriggerEnter ( Collider reg) 
    {
        if (enabled && reg.gameObject == airfield && landFix) 
            StartCoroutine(Controller.Success(successPanel));
    }
}
