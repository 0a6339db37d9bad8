/*
 * Shows the fireball button only when the local player's Fireball battery equals exactly 1 and
 * passes the battery value to the camera effect every frame.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class ScreenKeyFireballHandler : ScreenKeyHandlerWrapper {
    private IFighter _fighter;
    private ScreenKey _key;

    public ScreenKeyFireballHandler( IScreenKeyHandler child ) : base( child ) { }

    protected override bool Handler( ScreenKey key ) {
        // The fireball key is claimed even when the fighter or its Fireball is missing, so it
        // never reaches the throw handler.
        if ( key != null && key.KeyCode == "fireball" )
        {
            _key = key;
            if ( _fighter == null )
            {
                _fighter = Fighters.I.Get( Game.Profile.Data.Id );
            }

            if ( _fighter != null && _fighter.Root.HasComponent<Fireball>() )
            {
                if ( _key.ButtonBody )
                {
                    Fireball fireball = _fighter.Root.GetComponent<Fireball>();
                    _key.ButtonBody.GetComponent<UISprite>().enabled = fireball.Battery == 1;
                    MainCameraFBFx.PlayFBFx( fireball.Battery );
                }
            }

            return true;
        }

        return false;
    }
}
