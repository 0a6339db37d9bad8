/*
 * Sets the breaker button's fill from the local player's Breaker battery every frame.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class ScreenKeyBreakeHandler : ScreenKeyHandlerWrapper {
    private IFighter _fighter;
    private ScreenKey _key;

    public ScreenKeyBreakeHandler( IScreenKeyHandler child ) : base( child ) { }

    protected override bool Handler( ScreenKey key ) {
        if ( key != null && key.KeyCode == "breaker" )
        {
            _key = key;
            // The local fighter is looked up by profile id until found, then kept.
            if ( _fighter == null )
            {
                _fighter = Fighters.I.Get( Game.Profile.Data.Id );
            }

            if ( _fighter != null && _fighter.Root.HasComponent<Breaker>() )
            {
                // Unity treats a missing or destroyed object as false here.
                if ( _key.ButtonBody )
                {
                    _key.ButtonBody.GetComponent<FireballButton>().FillAmount = _fighter.Root.GetComponent<Breaker>().Battery;
                }
            }

            // The breaker key is claimed even when nothing could be updated, so later handlers
            // never see it.
            return true;
        }

        return false;
    }
}
