/*
 * AI command contract that adds a strike counter and separate getters for a spell command and a
 * defense command.
 */
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.AI
{
	public interface IAiDefenceCommand : IAiCommand
	{
		int StrickeNum { get; set; }

		CommandOld TryGetSpellCommand();

		CommandOld TryGetDefenseCommand();
	}
}
