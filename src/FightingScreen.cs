/*
 * Holds references to the left and right FighterWidgets of a fight screen, with no behaviour of
 * its own.
 */
using UnityEngine;

public class FightingScreen : MonoBehaviour
{

    public FighterWidget FighterWidgetLeft;
    public FighterWidget FighterWidgetRight;

    void Start ()
	{
	}
	
	void Update () {
	
	}
}
