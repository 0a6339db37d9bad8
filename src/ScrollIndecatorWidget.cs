/*
 * Each frame writes ScrollManager's Collected count into Label, which must be assigned because it
 * is not null-checked.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.Scroll;

public class ScrollIndecatorWidget : MonoBehaviour
{
        public UILabel Label;
        public UISprite Icon;

        void Start ()
        {
        }

        // Update is called once per frame
        void Update () {

                Label.text = ScrollManager.I.Collected.ToString() ;

        }
}
