/*
 * Holds what a ladder opponent widget shows: a portrait texture name derived once from the
 * opponent's character type, a 1-based position passed in by the ladder widget, and an active flag
 * that starts true and is toggled by Active and Deactive.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Ladder;

public class LadderOpponentWidgetArg : ILadderOpponentWidgetArg
{

        private string _iconTextureName;
        private Opponent _opponent;
        private bool _isActive = true;

        public LadderOpponentWidgetArg(int index, Opponent opponent)
        {
                _opponent = opponent;
                // Reads opponent.Character immediately, so opponent must not be null.
                SetNameSprite(_opponent.Character);

                Index = index;
        }


        /// <summary>
        /// Maps each character type to a texture name, e.g. Pantera to "panther" and Bat to
        /// "vampire"; any unlisted type gets "0", which the widget then looks up like any other
        /// name.
        /// </summary>
        protected void SetNameSprite (CharacterType characterType)
        {
                switch(characterType)
                {
                case CharacterType.Bull  : _iconTextureName = "bull"; break;
                case CharacterType.Panda : _iconTextureName = "panda"; break;
                case CharacterType.Pantera: _iconTextureName = "panther"; break;
                case CharacterType.TigerBlue: _iconTextureName = "tiger"; break;
                case CharacterType.Monkey: _iconTextureName = "monkey"; break;
                case CharacterType.Kangaroo: _iconTextureName = "kangaroo"; break;
                case CharacterType.Wolf: _iconTextureName = "wolf"; break;
                case CharacterType.Bat: _iconTextureName = "vampire"; break;
                case CharacterType.Dragon: _iconTextureName = "dragon"; break;
                case CharacterType.DragonRed: _iconTextureName = "dragon red"; break;
                default                  : _iconTextureName = "0"; break;
                }
        }

        public string IconTextureName {
                get {return _iconTextureName;}
        }

        public void Active ()
        {
                _isActive = true;
        }

        public void Deactive ()
        {
                _isActive = false;
        }

        public bool IsActive {
                get {return _isActive;}
        }

        public int Index {get; private set;}



}
