/*
 * Drives a row of six customisation tabs. Each click handler gives the clicked tab its "02"
 * sprite, gives every other tab its "01" sprite, and asks the optional UnlockedCharacterUIManager
 * to show that tab's content. On enable, Check hides the tabs the current Customisation character
 * cannot use, and the controller listens to WindowDojo.isAppearanceOn, which resets to the avatar
 * tab. Start repeats Check and selects the avatar tab as the default.
 */
using UnityEngine;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Customisation;

public class GroupButtonController : MonoBehaviour {

    private int curentSelect;

    public UISprite b_Auras;
    public UISprite b_Hats;
    public UISprite b_Glasses;
    public UISprite b_Gloves;
    public UISprite b_Avatar;

    public UISprite b_Rating;

    public UnlockedCharacterUIManager Manager;

    //-------------------------------------------------------------------------
    private void OnEnable()
    {
        // Subscribed only while enabled and removed in OnDisable, so a disabled controller does
        // not react to the event.
        WindowDojo.isAppearanceOn += OnClicAvatar;
        // Runs on every enable because the selected character can differ each time the panel
        // opens.
        Check();
    }

    //-------------------------------------------------------------------------
    private void OnDisable()
    {
        WindowDojo.isAppearanceOn -= OnClicAvatar;
    }

    //-------------------------------------------------------------------------
    private void Start()
    {
        // Checking again here and opening the avatar tab makes it the default selection at
        // startup.
        Check();
        OnClicAvatar();
    }

    //-------------------------------------------------------------------------
    private void Check()
    {
        // With no selected character, the visibility of every tab is left as it was.
        if (Customisation.I.Character == null)
        {
            return;
        }

        // Hats, glasses and gloves all follow CanUseItems, while avatar and aura have their own
        // flags. The rating tab is never hidden here.
        if (b_Hats)
            b_Hats.gameObject.SetActive(Customisation.I.Character.CanUseItems);

        if (b_Glasses)
            b_Glasses.gameObject.SetActive(Customisation.I.Character.CanUseItems);

        if (b_Gloves)
            b_Gloves.gameObject.SetActive(Customisation.I.Character.CanUseItems);

        if (b_Avatar)
            b_Avatar.gameObject.SetActive(Customisation.I.Character.CanUseAvatar);

        if (b_Auras)
            b_Auras.gameObject.SetActive(Customisation.I.Character.CanUseAura);
    }
    
    //-------------------------------------------------------------------------
    public void OnClicAvatar()
    {
        // None of the click handlers null-check the six sprite fields, so all of them must be
        // assigned, and tabs hidden by Check still get their sprite set.
        b_Avatar.spriteName = "av02";
        b_Auras.spriteName = "au01";
        b_Hats.spriteName = "ha01";
        b_Glasses.spriteName = "gls01";
        b_Gloves.spriteName = "gl01";
        b_Rating.spriteName = "rtn01";

        // Manager is optional; without it, only the tab sprites change.
        if (Manager)
            Manager.ShowAwatar();
    }

    //-------------------------------------------------------------------------
    public void OnClicAuras()
    {
        // The aura tab is the selected one; the rest revert to their unselected sprites.
        b_Avatar.spriteName = "av01";
        b_Auras.spriteName = "au02";
        b_Hats.spriteName = "ha01";
        b_Glasses.spriteName = "gls01";
        b_Gloves.spriteName = "gl01";
        b_Rating.spriteName = "rtn01";

        if (Manager)
            Manager.ShowAuras();
    }

    //-------------------------------------------------------------------------
    public void OnClickHats()
    {
        // The hat, glasses and gloves tabs each pass their own ItemType to the same cloth view.
        b_Avatar.spriteName = "av01";
        b_Auras.spriteName = "au01";
        b_Hats.spriteName = "ha02";
        b_Glasses.spriteName = "gls01";
        b_Gloves.spriteName = "gl01";
        b_Rating.spriteName = "rtn01";

        if (Manager)
            Manager.ShowCharacterCloth(ItemType.Hat);
    }

    //-------------------------------------------------------------------------
    public void OnClickGlasses()
    {
        b_Avatar.spriteName = "av01";
        b_Auras.spriteName = "au01";
        b_Hats.spriteName = "ha01";
        b_Glasses.spriteName = "gls02";
        b_Gloves.spriteName = "gl01";
        b_Rating.spriteName = "rtn01";

        if (Manager)
            Manager.ShowCharacterCloth(ItemType.Glass);
    }
    
    //-------------------------------------------------------------------------
    public void OnClickGloves()
    {
        b_Avatar.spriteName = "av01";
        b_Auras.spriteName = "au01";
        b_Hats.spriteName = "ha01";
        b_Glasses.spriteName = "gls01";
        b_Gloves.spriteName = "gl02";
        b_Rating.spriteName = "rtn01";

        if (Manager)
            Manager.ShowCharacterCloth(ItemType.Glove);
    }

    //-------------------------------------------------------------------------
    public void OnClickRating()
    {
        // The rating tab takes its selected sprite; the other five revert.
        b_Avatar.spriteName = "av01";
        b_Auras.spriteName = "au01";
        b_Hats.spriteName = "ha01";
        b_Glasses.spriteName = "gls01";
        b_Gloves.spriteName = "gl01";
        b_Rating.spriteName = "rtn02";

        // The rating tab goes through the same cloth view with ItemType.Skin.
        if (Manager)
            Manager.ShowCharacterCloth(ItemType.Skin);
    }
}
