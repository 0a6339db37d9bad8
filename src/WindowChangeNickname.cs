/// <summary>
/// Nickname window. It passes the input field's value to its parameter together with Hide, so the
/// window closes only when the parameter invokes that callback. Update clears the placeholder text
/// once the field gains focus, and turns input validation off while the field is not selected.
/// </summary>
public class WindowChangeNickname : NGUIWindow
{
    #region Properties

    public IWindowChangeNicknameArg Parameter
    {
        get
        {
            return (IWindowChangeNicknameArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    #endregion Properties

    #region Methods

    public void ChangeNickname()
    {
        Parameter.SetNickname(Name.value, Hide);
    }

    private void Update()
    {
        if (Name.isSelected && Name.value == Name.defaultText)
        {
            Name.value = string.Empty;
        }
        else if (!Name.isSelected)
        {
            Name.validation = UIInput.Validation.None;
        }
    }

    #endregion Methods
    
    #region Fields
    
    public UIInput Name;

    #endregion Fields
}
