// Stand-in for EasyTouch: its static gesture events, raised by the host or tests with RaiseSimpleTap / RaiseSwipeEnd.
using System;
using UnityEngine;

public class EasyTouch
{
    public enum SwipeType
    {
        Other,
        Left,
        Right
    }

    public delegate void SimpleTapHandler(Gesture gesture);

    public delegate void SwipeEndHandler(Gesture gesture);

    public static event SimpleTapHandler On_SimpleTap;

    public static event SwipeEndHandler On_SwipeEnd;

    /// <summary>Stand-in only: a tap as the touch layer would report it.</summary>
    public static void RaiseSimpleTap(Gesture gesture)
    {
        On_SimpleTap?.Invoke(gesture);
    }

    /// <summary>Stand-in only: the end of a swipe as the touch layer would report it.</summary>
    public static void RaiseSwipeEnd(Gesture gesture)
    {
        On_SwipeEnd?.Invoke(gesture);
    }
}

/// <summary>What the raiser sets; swipeVector (stand-in only) gives the direction of the swipe or drag.</summary>
public class Gesture
{
    public GameObject pickObject;
    public EasyTouch.SwipeType swipe;
    public int touchCount;
    public Vector2 swipeVector;

    /// <summary>Degrees from the positive x axis, -180 to 180.</summary>
    public float GetSwipeOrDragAngle()
    {
        return (float)(Math.Atan2(swipeVector.y, swipeVector.x) * 180.0 / Math.PI);
    }
}
