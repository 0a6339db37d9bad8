/*
 * Groups the four map border references that ZBMap sizes and positions.
 */
using UnityEngine;


public class ZBMapBorders : MonoBehaviour
{
    public ZBMapBorder Top;
    public ZBMapBorder Bottom;
    public ZBMapBorder Left;
    public ZBMapBorder Right;

    void Start () {
	
	}
	
	void Update () {
	
	}
}
