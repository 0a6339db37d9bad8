using UnityEngine;

/// <summary>
/// Gameplay overlay that holds the rage widgets and exposes the most recently awakened instance
/// through I.
/// </summary>
public class GameplayPanel : MonoBehaviour {

    public RageWidget[] RageWidgets;

    public static GameplayPanel I { get; private set; }

    private void Awake()
    {
        // Set in Awake so other scripts can reach the panel from their own Start; a second panel
        // replaces the first.
        I = this;
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
