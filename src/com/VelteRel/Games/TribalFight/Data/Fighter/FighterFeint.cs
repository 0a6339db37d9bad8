/*
 * Feint action component. It starts deactivated and switches on through Active only while not
 * locked. Once activated, GetCommand yields a Feint command (an empty command otherwise), which
 * CreateCommand stores in Command.
 */
using System;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Utils;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
	public class FighterFeint : AbstractFighterActiveComponent
	{
        public const float TIME_OUT = 5f;
		public bool IsUse
		{
			get;
			private set;
		}

		public FighterFeint(float timeLocked, IFighter childHandler) : base(timeLocked, childHandler)
		{
			base.Deactive();
		}

		public override void Active()
		{
			if (!base.IsLocked)
			{
				base.Active();
			}
		}

		internal override Commands.CommandOld GetCommand()
		{
			if (base.IsActivated)
			{
				return new CommandOld(CommandType.Feint);
			}
			return new EmptyCommandOld();
		}

		public override void CreateCommand()
		{
			this.Command = this.GetCommand();
		}

		protected override void StartTimeoutToUnlock()
		{
			// The unlock timer key combines character type and ID, so each fighter's feint has its
			// own timer.
			TimerManager.Run("FighterFeint"+ base.Data.CharacterType +  ID + "_Locked", base.TimeLocked, new Action(this.Unlock), null);
		}
	}
}
