/*
 * Drives an inbox hint: an arrow shows while any reward, revenge, brutal-top-reward or
 * best-gears-reward message is present, and clicking opens the Main scene in inbox mode. When
 * UseAlphaSprite is set, the object's own UISprite is shown or hidden on enable by the same check,
 * and that sprite's enabled flag also gates the click.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.InBox;

public class HelperRaceWidget : MonoBehaviour
{

        public GameObject Arrow;
        public bool UseAlphaSprite = false;

        void OnEnable ()
        {
                InBoxManager.I.GetMessages();

                if(UseAlphaSprite) {
                        if(IsNewMessages()) {
                                gameObject.GetComponent<UISprite>().enabled = true;
                        } else {
                                gameObject.GetComponent<UISprite>().enabled = false;
                        }
                }
        }

        void Update () {
                if(Arrow) {
                        Arrow.SetActive(IsNewMessages());
                }
        }

        bool IsNewMessages()
        {
                return InBoxManager.I.Messages.Has(InBoxMessageType.Reward) ||
                       InBoxManager.I.Messages.Has(InBoxMessageType.Revenge) ||
                       InBoxManager.I.Messages.Has(InBoxMessageType.BrutalTopReward)    ||
                       InBoxManager.I.Messages.Has(InBoxMessageType.BestGearsReward);
        }

        /// <summary>
        /// Clicks do nothing while the sprite is disabled; without UseAlphaSprite its enabled state
        /// is left as set in the prefab.
        /// </summary>
        void OnClick ()
        {
                if (gameObject.GetComponent<UISprite>().enabled) {
                        MainScreen.Mode = MainScreen.MainScreenMode.OpenedInBox;
                        Application.LoadLevel("Main");
                }
        }
}
