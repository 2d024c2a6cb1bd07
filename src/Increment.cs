/*
 * Keeps a counter that rises by clickAmount per click and by dps per second scaled by the child's
 * count, and shows its whole value in the label each frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Increment : MonoBehaviour
{
    public Button button;
    public float clickAmount = 1.0f;
    public String score;
    public Text self;
    public String type;
    public float count;
    private int printCount;
    public Increment child;

    public float dps;
    public float mult;

    void Update()
    {
        // A child count of 50 gives a multiplier of 0.5.
        mult = child.count / 100;
        printCount = (int) count;
        score =  type + ": " + printCount;
        self.text = score;
        count += dps * Time.deltaTime * mult;
    }
    public void onClick()
    {
        count += clickAmount;
    }
}
