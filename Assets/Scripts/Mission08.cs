/*
 * Starts with 75 fuel, no ammo and twelve targets; the indicator shows once score equals targets,
 * and entering the airfield then reports success.
 */
using UnityEngine;
using System.Collections;

public class Mission08 : MonoBehaviour
{
    public GameObject successPanel;
    public GameObject successIndicator;
    public GameObject airfield;
    
    public virtual void  Start ()
    {
        Airplane.fuel = 75;
        Airplane.ammo = 0;
        Airplane.targets = 12;
    }
    
    public	virtual	void	FixedUpdate () 
    {
        if (enabled && Airplane.score == Airplane.targets)
            successIndicator.SetActive(true);
    }
    
    /// <summary>
    /// Returning IEnumerator makes Unity run this message as a coroutine, so the check happens one
    /// second after contact, against the score and state at that moment.
    /// </summary>
    public virtual	IEnumerator	OnTriggerEnter ( Collider reg) 
    {
        yield return new WaitForSeconds(1f);
        if (enabled && reg.gameObject == airfield && Airplane.score == Airplane.targets)
            StartCoroutine(Controller.Success(successPanel));
    }
}
