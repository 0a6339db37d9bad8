/*
 * Exposes a Ladder's step count and its steps by index to the ladder widget, passing each call
 * straight through.
 */
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Games.TribalFight;

public class LadderWidgetArg : ILadderWidgetArg
{

        private Ladder _ladder;

        public LadderWidgetArg(Ladder ladder)
        {
                _ladder = ladder;
        }

        public LadderStep GetStepAt (int index)
        {
                return _ladder.GetStepAt(index);
        }

        public int Count {
                get {return _ladder.Count;}
        }
}
