/*
 * Steps a 13-page tutorial forward and back, with one panel visible at a time and a progress
 * marker for pages 2 to 12. Start resets shared Airplane state and opens page 1. Next and Back
 * each move one page by finding the active panel, swapping it for its neighbour and updating the
 * markers and navigation buttons. Page 1 shows no Back button, and page 13 swaps Next for Proceed.
 */
using UnityEngine;

[System.Serializable]
public class Mission02 : MonoBehaviour {
	/// <summary>
	/// btnProceed appears only on page 13; missBlinker is hidden at Start and not touched again
	/// here.
	/// </summary>
	public GameObject tutPanel, btnBack, btnNext, btnProceed, missBlinker;
	public GameObject StepPanel01, StepPanel02, StepPanel03, StepPanel04, StepPanel05, StepPanel06, StepPanel07, StepPanel08, StepPanel09, StepPanel10, StepPanel11, StepPanel12, StepPanel13;
	/// <summary>
	/// Markers cover pages 2 to 12 only, so pages 1 and 13 show none.
	/// </summary>
	public GameObject StepMarker02, StepMarker03, StepMarker04, StepMarker05, StepMarker06, StepMarker07, StepMarker08, StepMarker09, StepMarker10, StepMarker11, StepMarker12;

    /// <summary>
    /// Resets the shared static Airplane fields, which Mission01 also sets, before page 1 is shown.
    /// </summary>
    public void Start(){
		Airplane.ammo = 0;
        Airplane.targets = 0;
		Airplane.fuel = 75;
        Airplane.chocked = true;
		missBlinker.SetActive(false);
		
		tutPanel.SetActive(true);
		StepPanel01.SetActive(true);
		btnNext.SetActive(true);
    }

    /// <summary>
    /// Checks run from page 12 down to page 1 so that a panel one branch just activated is never
    /// tested again in the same call; in ascending order a single click would cascade through every
    /// page. Example: on page 3, the page 3 branch activates page 4, but the page 4 check has
    /// already run.
    /// </summary>
    public void Next(){
        // Going from page 12 to 13 hides the last marker, since page 13 has none, and replaces
        // Next with Proceed.
        if(StepPanel12.active) {
			StepPanel12.SetActive(false);
			StepPanel13.SetActive(true);
            StepMarker12.SetActive(false);
			btnNext.SetActive(false);
			btnProceed.SetActive(true);
        }

        if(StepPanel11.active) {
			StepPanel11.SetActive(false);
			StepPanel12.SetActive(true);
            StepMarker11.SetActive(false);
            StepMarker12.SetActive(true);
        }

        if(StepPanel10.active) {
			StepPanel10.SetActive(false);
			StepPanel11.SetActive(true);
            StepMarker10.SetActive(false);
            StepMarker11.SetActive(true);
        }

        if(StepPanel09.active) {
			StepPanel09.SetActive(false);
			StepPanel10.SetActive(true);
            StepMarker09.SetActive(false);
            StepMarker10.SetActive(true);
        }

        if(StepPanel08.active) {
			StepPanel08.SetActive(false);
			StepPanel09.SetActive(true);
            StepMarker08.SetActive(false);
            StepMarker09.SetActive(true);
        }

        if(StepPanel07.active) {
			StepPanel07.SetActive(false);
			StepPanel08.SetActive(true);
            StepMarker07.SetActive(false);
            StepMarker08.SetActive(true);
        }

        if(StepPanel06.active) {
			StepPanel06.SetActive(false);
			StepPanel07.SetActive(true);
            StepMarker06.SetActive(false);
            StepMarker07.SetActive(true);
        }

        if(StepPanel05.active) {
			StepPanel05.SetActive(false);
			StepPanel06.SetActive(true);
            StepMarker05.SetActive(false);
            StepMarker06.SetActive(true);
        }

        if(StepPanel04.active) {
			StepPanel04.SetActive(false);
			StepPanel05.SetActive(true);
            StepMarker04.SetActive(false);
            StepMarker05.SetActive(true);
        }

        if(StepPanel03.active) {
			StepPanel03.SetActive(false);
			StepPanel04.SetActive(true);
            StepMarker03.SetActive(false);
            StepMarker04.SetActive(true);
        }

        if(StepPanel02.active) {
			StepPanel02.SetActive(false);
			StepPanel03.SetActive(true);
            StepMarker02.SetActive(false);
            StepMarker03.SetActive(true);
        }

        //First Page
        if(StepPanel01.active) {
			StepPanel01.SetActive(false);
			StepPanel02.SetActive(true);
            // Page 1 has no marker, so only marker 2 is switched on.
            StepMarker02.SetActive(true);
            // Back becomes available once past the first page.
            btnBack.SetActive(true);
        }
    }

    /// <summary>
    /// Checks run from page 2 up to page 13, the mirror of Next, so a panel activated by one branch
    /// is not moved again by a later one.
    /// </summary>
    public void Back(){
        //Second Page
        if(StepPanel02.active) {
			StepPanel02.SetActive(false);
			StepPanel01.SetActive(true);
            StepMarker02.SetActive(false);
			// Returning to page 1 hides Back, since there is no earlier page.
			btnBack.SetActive(false);
        }

        if(StepPanel03.active) {
			StepPanel03.SetActive(false);
			StepPanel02.SetActive(true);
            StepMarker03.SetActive(false);
            StepMarker02.SetActive(true);
        }

        if(StepPanel04.active) {
			StepPanel04.SetActive(false);
			StepPanel03.SetActive(true);
            StepMarker04.SetActive(false);
            StepMarker03.SetActive(true);
        }

        if(StepPanel05.active) {
			StepPanel05.SetActive(false);
			StepPanel04.SetActive(true);
            StepMarker05.SetActive(false);
            StepMarker04.SetActive(true);
        }

        if(StepPanel06.active) {
			StepPanel06.SetActive(false);
			StepPanel05.SetActive(true);
            StepMarker06.SetActive(false);
            StepMarker05.SetActive(true);
        }

        if(StepPanel07.active) {
			StepPanel07.SetActive(false);
			StepPanel06.SetActive(true);
            StepMarker07.SetActive(false);
            StepMarker06.SetActive(true);
        }

        if(StepPanel08.active) {
			StepPanel08.SetActive(false);
			StepPanel07.SetActive(true);
            StepMarker08.SetActive(false);
            StepMarker07.SetActive(true);
        }

        if(StepPanel09.active) {
			StepPanel09.SetActive(false);
			StepPanel08.SetActive(true);
            StepMarker09.SetActive(false);
            StepMarker08.SetActive(true);
        }

        if(StepPanel10.active) {
			StepPanel10.SetActive(false);
			StepPanel09.SetActive(true);
            StepMarker10.SetActive(false);
            StepMarker09.SetActive(true);
        }

        if(StepPanel11.active) {
			StepPanel11.SetActive(false);
			StepPanel10.SetActive(true);
            StepMarker11.SetActive(false);
            StepMarker10.SetActive(true);
        }

        if(StepPanel12.active) {
			StepPanel12.SetActive(false);
			StepPanel11.SetActive(true);
            StepMarker12.SetActive(false);
            StepMarker11.SetActive(true);
        }

        // Leaving the final page restores marker 12 and the Next button.
        if(StepPanel13.active) {
			StepPanel13.SetActive(false);
			StepPanel12.SetActive(true);
            StepMarker12.SetActive(true);
			btnNext.SetActive(true);
        }
    }
}
