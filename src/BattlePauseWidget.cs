using UnityEngine;

/// <summary>
/// The battle pause controller.
/// </summary>
public class BattlePauseWidget : MonoBehaviour
{
    /// <summary>
    /// The hint.
    /// </summary>
    public GameObject Hint;

    /// <summary>
    /// The _paused.
    /// </summary>
    private bool _paused;

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    private void Awake()
    {
        _paused = false;
        if (Hint)
        {
            Hint.SetActive(_paused);
        }
    }

    /// <summary>
    /// Updates this instance.
    /// </summary>
    private void Update()
    {
    }

    /// <summary>
    /// Called when [click].
    /// </summary>
    public void OnClickHandler()
    {
        // Each click toggles pause; timeScale 0 freezes time-scaled updates and 1 restores normal
        // speed.
        _paused = !_paused;
        // Sets timeScale to exactly 1 on resume, so any other slow or fast time scale set
        // elsewhere is overwritten.
        Time.timeScale = _paused ? 0 : 1;
        if (Hint)
        {
            Hint.SetActive(_paused);
        }
    }
}
