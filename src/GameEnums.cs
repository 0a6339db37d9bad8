/// <summary>
/// Integer-backed game enums for screen state, key input state, languages, marker colours, sorting
/// layers, render kinds and map edges; each member's value is written out explicitly.
/// </summary>
public enum GameState : int {
	Menu = 0,
	Player = 1,
}

public enum ItemSideType : int {
	None = 0,
	Left = 1,
	Right = 2,
}

public enum KeyState : int {
	None = 0,
	Down = 1,
	Up = 2,
	Waiting = 3,
}

/// <summary>
/// LanguageName and LanguageType number the same languages differently: English is 2 here but 1
/// below, and China is 1 here but 2 below, so casting one to the other changes the language.
/// </summary>
public enum LanguageName : int {
	Russian = 0,
	China = 1,
	English = 2,
	Vietnamese = 3,
	French = 4,
}

public enum LanguageType : int {
	Russian = 0,
	English = 1,
	China = 2,
}

public enum MarkColor : int {
	Red = 0,
	Blue = 1,
	Green = 2,
	Yellow = 3,
	Orange = 4,
}

public enum RageHitState : int {
	Active = 0,
	Disable = 1,
	Passive = 2,
}

public enum SequenceKeysType : int {
	Base = 0,
	Quick = 1,
	Slow = 2,
}

public enum SocialIndex : int {
	S_Facebook = 0,
	VKontakte = 1,
	Google = 2,
}

public enum SortingOrder : int {
	backg = 0,
	order3 = 1,
	order2 = 2,
	prop = 3,
	zombi = 4,
	effects = 5,
	trajectory = 6,
}

public enum SortingType : int {
	spriteRender = 0,
	lineRender = 1,
}

public enum Word : int {
	Missed = 0,
}

public enum ZBMapBorderType : int {
	Top = 0,
	Bottom = 1,
	Left = 2,
	Right = 3,
}
