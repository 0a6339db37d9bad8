/// <summary>
/// Name-entry window that forwards the input text to its argument's SendName. Each frame it clears
/// the placeholder once the field is selected and turns validation off while it is not selected.
/// </summary>
public class WindowEnterName : UiWindow {

	public UIInput Name;

	public IWindowEnterNameArg Parameter { 
		get { return (IWindowEnterNameArg)base.Parameter; }
		set { base.Parameter = value; }
	}

	public void GetName()
	{
		Parameter.SendName(Name.value);
	}

	void Update()
	{
		if (Name.isSelected && Name.value == Name.defaultText)
			Name.value = string.Empty;

		else if (!Name.isSelected)
			Name.validation = UIInput.Validation.None;
	}
}
