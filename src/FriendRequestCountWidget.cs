using UnityEngine;
using com.VelteRel.Games.TribalFight;

using Object = System.Object;

/// <summary>
/// Represent friend request count widget.
/// </summary>
public class FriendRequestCountWidget : NGUIWindowWidget
{
    /// <summary>
    /// Represent container of request count.
    /// </summary>
    public Transform RequestCountContainer;

    /// <summary>
    /// Represent label of request count.
    /// </summary>
    public UILabel RequestCountLabel;

    public IFriendRequestCountWidgetArg Parameter
    {
        get
        {
            return (IFriendRequestCountWidgetArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
    }

    /// <summary>
    /// Updates this instance.
    /// </summary>
    private void Update()
    {
        if (Parameter != null)
        {
            if (RequestCountContainer)
            {
                // Shown or hidden every frame according to the argument's state.
                RequestCountContainer.gameObject.SetActive(Parameter.IsActive);
            }

            if (RequestCountLabel)
            {
                RequestCountLabel.text = Parameter.Count.ToString();
            }
        }
    }
}
