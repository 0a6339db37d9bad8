/*
 * Builds the ladder view: when its parameter is read, it spawns one LadderOpponentWidget per
 * ladder step under the grid, gives each a LadderOpponentWidgetArg for that step's opponent, and
 * lays out the grid.
 */
using UnityEngine;
using JetBrains.Annotations;
using com.VelteRel.Games.TribalFight;

public class LadderWidget : HasParameter
{
        public LadderOpponentWidget LadderOpponentWidget;
        public UIGrid LadderOpponentGrid;

        public ILadderWidgetArg Parameter {
                get {return (ILadderWidgetArg) base.Parameter;}
                set {base.Parameter = value;}
        }

        private bool _readParameter;
        protected override void ReadParameter ()
        {
                base.ReadParameter();
                _readParameter = true;

                // If either the prefab or the grid is unassigned, no opponents are created.
                if(LadderOpponentWidget && LadderOpponentGrid) {
                        for (int i = 0; i < Parameter.Count; i++) {

                                LadderOpponentWidget w = Instantiate(LadderOpponentWidget) as LadderOpponentWidget;

                                w.transform.parent = LadderOpponentGrid.transform;
                                // Setting the parent keeps world placement, so the local transform
                                // is reset to sit in the grid cell before Reposition.
                                w.transform.localPosition = Vector3.zero;
                                w.transform.localScale = Vector3.one;
                                w.transform.localRotation = Quaternion.identity;

                                // Indexes are 1-based: three steps give opponents numbered 1, 2
                                // and 3.
                                w.Parameter = new LadderOpponentWidgetArg(i + 1, Parameter.GetStepAt(i).Opponent);
                        }

                        LadderOpponentGrid.Reposition();
                }
        }

        // Use this for initialization
        [UsedImplicitly] void Start ()
        {
        }

        // Update is called once per frame
        void Update ()
        {
                if(_readParameter && Parameter != null) {
                }
        }
}
