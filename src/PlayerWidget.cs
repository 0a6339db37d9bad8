/*
 * Shows a player's nickname in upper case and spawns a body icon under a container, passing on the
 * character type and the IsMe flag.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class PlayerWidget : NGUIWindowWidget
{
        public UILabel NicknameLabel;
        public Transform CharacterBodyIconWidgetContainer;
        public CharacterBodyIconWidget CharacterBodyIconWidgetPref;

        public IPlayerWidgetArg Parameter {
                get {return (IPlayerWidgetArg) base.Parameter;}
                set {base.Parameter = value;}
        }

        protected override void ReadParameter ()
        {
                base.ReadParameter();

                if(NicknameLabel) {
                        // Nickname must be non-null when the label is assigned, because ToUpper is
                        // called on it.
                        NicknameLabel.text = Parameter.Nickname.ToUpper();
                }


                if(CharacterBodyIconWidgetContainer && CharacterBodyIconWidgetPref) {
                        // Each ReadParameter call instantiates a new icon; its local transform is
                        // reset after setting the parent so it sits at the container's origin.
                        CharacterBodyIconWidget w = Instantiate(CharacterBodyIconWidgetPref) as CharacterBodyIconWidget;

                        if(w) {
                                w.transform.parent = CharacterBodyIconWidgetContainer;
                                w.transform.localPosition = Vector3.zero;
                                w.transform.localScale = Vector3.one;
                                w.transform.localRotation = Quaternion.identity;

                                w.Parameter = new CharacterBodyIconWidgetArg(Parameter.CharacterType, Parameter.IsMe);
                        }
                }
        }
}
