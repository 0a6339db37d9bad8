/*
 * Holds the experience and description strings for the hint panel; experience is already a string,
 * so the window shows it unchanged.
 */
using com.VelteRel.Games.TribalFight;

public class WindowHintPanelArg : IWindowHintPanelArg {
	private string _experience;
	private string _description;
	public WindowHintPanelArg(string experience, string descripteion) {
		_experience = experience;
		_description = descripteion;
	}
	
	public string Experience {
		get { return _experience; }
	}
	
	public string Description {
		get { return _description; }
	}
}
