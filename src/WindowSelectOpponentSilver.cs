/*
 * Window that passes each button click on to its WindowSelectOpponentSilverArg and then hides
 * itself.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Money;
using Privanor;
using com.VelteRel.IAP.Data;
using IFacebook.Model;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.BattleServer.Model.Data;
using IFacebook.Common;
using com.VelteRel.IAP;
using IFacebook.Request;
using com.VelteRel.Games.TribalFight;

public class WindowSelectOpponentSilver : UiWindow {

    #region Parameter

    public WindowSelectOpponentSilverArg SelectOpponentSilverArg {
        get {
            return (WindowSelectOpponentSilverArg)Parameter;
        }
        set {
            Parameter = value;
        }
    }
    
    #endregion

    /// <summary>
    /// Hides without calling the arg's Close, so the main menu stays hidden while the friends
    /// screen is open.
    /// </summary>
    public void OnClickStartFriends() {
        SelectOpponentSilverArg.StartFriends();
        Hide();
    }

    public void OnClickStartRandom() {
        SelectOpponentSilverArg.StartRandom();
        Hide();
    }

    /// <summary>
    /// Unlike the other handlers, Close also brings back the main menu, and it skips that step when
    /// no arg was set.
    /// </summary>
    public void OnClickStartSoon() {
        Close();
    }

    private void Close() {
        Hide();
        if (Parameter != null) {
            SelectOpponentSilverArg.Close();
        }
    }
}
