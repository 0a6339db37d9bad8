/*
 * Four combo kinds numbered zero to three; none has an alias.
 */
using System;

namespace com.VelteRel.Games.TribalFight
{
	public enum ComboType
	{
		Simple,
		Random,
		Normal,
		SwipeTouches
	}
}
