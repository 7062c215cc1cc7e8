/*
 * Starts a mission with 25 fuel, no ammo and three targets, and reports success once
 * Airplane.score equals Airplane.targets.
 */
using UnityEngine;

public class Mission04 : MonoBehaviour
{
    public GameObject successPanel;
    public virtual void  Start ()
    {
        Airplane.fuel = 25;
        Airplane.ammo = 0;
        Airplane.targets = 3;
    }
    
    public	virtual	void	FixedUpdate () 
    {
        if (enabled && Airplane.score == Airplane.targets)
            StartCoroutine(Controller.Success(successPanel));
    }
}
