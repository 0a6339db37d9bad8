/*
 * Event payloads: HasAttributes holds a dictionary of extra values that are read back with a typed
 * getter. ActionEvent adds a player's action, command and animation to those attributes, and the
 * boost events carry no data.
 */
using System;
using System.Collections.Generic;

using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Actions;

namespace com.VelteRel.Games.TribalFight.Events
{
	public class HasAttributes {
		public Dictionary<AttributesType, object> Attributes;

		public HasAttributes ()
			: this ( new Dictionary<AttributesType, object> () )
		{}

		public HasAttributes ( Dictionary<AttributesType, object> attributes ) {
			Attributes = attributes;
		}

		/// <summary>
		/// Returns default(T) when the dictionary is null or lacks the key. Otherwise it converts
		/// with Convert.ChangeType, so a stored int 3 read as float gives 3.0, and a value that
		/// cannot be converted throws.
		/// </summary>
		public T GetAttribute<T> ( AttributesType attributesType )
		{
			T result = default ( T );
			if ( Attributes != null && Attributes.ContainsKey ( attributesType ) ) {
				result = ( T ) Convert.ChangeType ( Attributes[ attributesType ], typeof ( T ) );
			}
			return result;
		}
	}

	public class ActionEvent : HasAttributes, IGameEvent, IParserData
	{
		public string PlayerId;
		public ActionType Action;
		public CommandType Command;
		public AnimationActionType Animation;

		/// <summary>
		/// The given attributes dictionary is stored by reference and may be null; GetAttribute
		/// handles the null case.
		/// </summary>
		public ActionEvent ( string playerId, ActionType action, CommandType command,
		                    AnimationActionType animation,
		                    Dictionary<AttributesType, object> attributes ) : base ( attributes ) {
			PlayerId = playerId;
			Action = action;
			Command = command;
			Animation = animation;
		}
	}
}

namespace com.VelteRel.Games.TribalFight.Events.Boost
{
	public class StartBoostEvent : IGameEvent, IParserData
	{
		public StartBoostEvent () {}
	}

	public class FinishBoostEvent : IGameEvent, IParserData
	{
		public FinishBoostEvent () {}
	}
}
