/*
 * Social choice window. Its two network buttons each call the matching parameter method when a
 * parameter is set and then hide the window; Close hides the window without calling the parameter.
 */
using UnityEngine;

public class WindowChooseSocial : NGUIWindow
{
    #region Properties

    public IWindowChooseSocialArg Parameter
    {
        get
        {
            return (IWindowChooseSocialArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    #endregion Properties

    #region Methods

    public void VK()
    {
        if (Parameter != null)
        {
            Parameter.VK();
        }

        Hide();
    }

    public void FB()
    {
        if (Parameter != null)
        {
            Parameter.FB();
        }

        Hide();
    }

    public void Close()
    {
        Hide();
    }

    #endregion Methods
}
