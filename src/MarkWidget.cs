/*
 * Shows a colored circle mark that follows its argument's IsMarked flag: On and Off change the
 * flag, and Update shows or hides the sprite each frame to match.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class MarkWidget : NGUIWindowWidget
{
        public UISprite Sprite;

        public IMarkWidgetArg Parameter {
                get {return (IMarkWidgetArg) base.Parameter;}
                set {base.Parameter = value;}
        }

        protected override void ReadParameter ()
        {
                base.ReadParameter();
        }

        void Update ()
        {
                if(Parameter != null) {
                        if(Sprite) {
                                // Visibility is applied here, so a mark changes on the next frame
                                // rather than during the On or Off call.
                                Sprite.gameObject.SetActive(Parameter.IsMarked);
                        }
                }
        }

        /// <summary>
        /// Without a parameter, On does nothing, not even recolor; a color outside the five listed
        /// keeps the previous sprite name.
        /// </summary>
        public void On (MarkColor color = MarkColor.Red)
        {
                if(Parameter != null) {
                        Parameter.On();

                        if(Sprite) {
                                switch(color) {
                                case MarkColor.Red		: Sprite.spriteName = "circle red"; break;
                                case MarkColor.Blue		: Sprite.spriteName = "circle blue"; break;
                                case MarkColor.Green	: Sprite.spriteName = "circle green"; break;
                                case MarkColor.Yellow	: Sprite.spriteName = "circle yellow"; break;
                                case MarkColor.Orange	: Sprite.spriteName = "circle orange"; break;
                                }
                        }
                }
        }

        public void Off ()
        {
                if(Parameter != null) {
                        // Off leaves the sprite name as it is; the next On sets it again.
                        Parameter.Off();
                }
        }
}
