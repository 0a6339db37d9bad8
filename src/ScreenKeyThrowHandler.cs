/*
 * Decides every frame, and again when the opponent's Defence reports OnDone, whether the throw
 * button is shown. It is shown only at zero distance, while the opponent's Defence is activated
 * and the player's Throw exists but is not yet activated.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class ScreenKeyThrowHandler : ScreenKeyHandlerWrapper {
    private bool _isSubscribed;
    private IFighter _fighter;
    private Defence _opponent;
    private ScreenKey _key;

    public ScreenKeyThrowHandler( IScreenKeyHandler child ) : base( child ) {}

    protected override bool Handler( ScreenKey key ) {
        if ( key != null && key.KeyCode == "throw" )
        {
            _key = key;
            if ( _fighter == null )
            {
               _fighter = Fighters.I.Get( Game.Profile.Data.Id );
            }

            // The opponent's Defence is looked up once the fighter is known and then cached, so
            // OnDone is subscribed at most once.
            if ( _opponent == null && _fighter != null )
            {
                IFighter o = Fighters.I.GetOpponentFor( _fighter );
                if ( o != null )
                {
                    _opponent = o.GetComponent<Defence>();
                    if ( _opponent != null )
                    {
                        _opponent.OnDone += OnDoneHandler;                   
                    }
                }
            }

            if ( _fighter != null && _opponent != null )
            {
                Check( _key.ButtonBody );
            }

            return true;
        }

        return false;
    }

    private void Check( GameObject button ) {
        if ( button )
        {
                   
            // GetComponent for Throw runs only after HasComponent and the other checks pass.
            bool isActive = DistanceManager.I.Distance == 0 && _fighter.HasComponent<Throw>() && _opponent.IsActivated;

            if ( isActive )
            {
                isActive = !_fighter.GetComponent<Throw>().IsActivated;            
            }

            // The same flag goes to the button's own sprite and to the first sprite
            // GetComponentInChildren returns.
            button.GetComponent<UISprite>().enabled =
                button.GetComponentInChildren<UISprite>().enabled = isActive;
        }
    }

    private void OnDoneHandler( Defence defence ) {
        // Uses the key stored by the latest Handler call.
        Check( _key.ButtonBody );
    }

}
