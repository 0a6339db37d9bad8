/*
 * Tutorial window that shows its argument's Picture in the Picture texture when one is set, and
 * calls the argument's Close before hiding.
 */
using UnityEngine;

public class WindowTutorial : NGUIWindow 
{
    public UITexture Picture;

    public IWindowTutorialArg Parameter
    {
        get { return (IWindowTutorialArg)base.Parameter; }
        set { base.Parameter = value; }
    }
    protected override void ReadParameter()
    {
        base.ReadParameter();
        // Only the picture is checked here, so Parameter itself must be set.
        if (Parameter.Picture)
        {
            Picture.mainTexture = Parameter.Picture;
        }
    }
    public override void Hide()
    {
        if (Parameter != null)
        {
            Parameter.Close();
        }
        base.Hide();
    }
}
