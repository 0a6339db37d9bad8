/// <summary>
/// Immutable pair of ladder and chapter indices. The window checks chapter first and treats a
/// negative value as absent, so the unused index should be negative.
/// </summary>
public class WindowDragonDialogArg : IWindowDragonDialogArg {
	private readonly int _ladder;
	private readonly int _chapter;
	
	public WindowDragonDialogArg(int ladder, int chapter) {
		_ladder = ladder;
		_chapter = chapter;
	}
	
	public int ladder {
		get { return _ladder; }
	}

	public int chapter {
		get { return _chapter; }
	}
}
