/*
 * Starts with 50 fuel, no ammo and seven targets; FixedUpdate shows the indicator once score
 * equals targets, and entering the airfield reports success only while that still holds.
 */
using UnityEngine;

public class Mission09 : MonoBehaviour
{
    public GameObject successPanel;
    public GameObject successIndicator;
    public GameObject airfield;
    public virtual void  Start ()
    {
        Airplane.fuel = 50;
        Airplane.ammo = 0;
        Airplane.targets = 7;
    }
    
    public	virtual	void	FixedUpdate () 
    {
        if (enabled && Airplane.score == Airplane.targets)
            successIndicator.SetActive(true);
    }
    
    public	virtual	void	OnTriggerEnter ( Collider reg) 
    {
        if (enabled && reg.gameObject == airfield && Airplane.score == Airplane.targets)
            StartCoroutine(Controller.Success(successPanel));
    }
}
