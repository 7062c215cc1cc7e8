/*
 * Starts a mission with 75 fuel, no ammo and five targets, and reports success once Airplane.score
 * equals Airplane.targets.
 */
using UnityEngine;

public class Mission06 : MonoBehaviour
{
    public GameObject successPanel;
    public virtual void  Start ()
    {
        Airplane.fuel = 75;
        Airplane.ammo = 0;
        Airplane.targets = 5;
    }
    
    public	virtual	void	FixedUpdate () 
    {
        if (enabled && Airplane.score == Airplane.targets)
            StartCoroutine(Controller.Success(successPanel));
    }
}
