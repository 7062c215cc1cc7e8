/*
 * Starts with 50 fuel, no ammo and no targets, and reports success when the plane enters the
 * airfield after first passing register01.
 */
using UnityEngine;

public class Mission10 : MonoBehaviour
{
    public GameObject successPanel;
    public GameObject successIndicator;
    public GameObject airfield;
    
    public GameObject register01;
    
    public bool reg01;
    
    public virtual void  Start ()
    {
        Airplane.fuel = 50;
        Airplane.ammo = 0;
        Airplane.targets = 0;
        reg01 = false;
    }
    
    public	virtual	void	OnTriggerEnter ( Collider reg) 
    {
        // Passing register01 sets reg01, shows the indicator and plays its sound; only Start
        // clears reg01, so later passes just replay the sound.
        if (enabled && reg.gameObject == register01)
        {
            reg01 = true;
            successIndicator.SetActive(true);
            register01.audio.Play();
        }
        
        if (enabled && reg.gameObject == airfield && reg01)
            StartCoroutine(Controller.Success(successPanel));
    }
}
