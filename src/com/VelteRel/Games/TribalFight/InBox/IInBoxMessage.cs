/*
 * Minimal inbox message contract: a message type plus a string id.
 */
using System;

namespace com.VelteRel.Games.TribalFight.InBox
{
	public interface IInBoxMessage
	{
		InBoxMessageType Type { get; }

		string Id { get; }
	}
}
