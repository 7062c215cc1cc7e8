/*
 * Shows Airplane.score on a UI Text as stars: one bright star per point, then the rest up to
 * Airplane.targets inside a color tag. Start zeroes the score and draws after half a second, and
 * FixedUpdate redraws only when the score changes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScoreStars : MonoBehaviour
{
    public int oldScore;
    public Text indText;

    public virtual IEnumerator Start()
    {
        oldScore = 0;
        Airplane.score = 0;
        yield return new WaitForSeconds(0.5f);
        drawStars();
    }

    public virtual void FixedUpdate()
    {
        if (oldScore != Airplane.score)
        {
            drawStars();
            oldScore = Airplane.score;
        }
    }
    public virtual void drawStars()
    {
        var colorStart = "<color=#ffffff33>";
        var colorEnd = "</color>";
        var star = "★";
        string brightStars = string.Empty;
        string dimStars = string.Empty;
        for (int i = 0; i < Airplane.score; i++)
            brightStars += star;
        // For example, targets 5 and score 2 give three dim stars, and there are none once the
        // score reaches targets.
        for (int i = 0; i < Airplane.targets - Airplane.score; i++)
            dimStars += star;
        indText.text = brightStars + colorStart + dimStars + colorEnd;
    }
}
