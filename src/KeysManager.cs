/*
 * Turns per-frame key statuses from an IKeyController into events, letting combinations of simple
 * keys, called composites, take precedence over the single presses that form them. AddKey builds
 * leaf and composite key objects from descriptions, Update passes the frame time to each of them,
 * and Check polls every key, gathers active leaves and composites, then fires either one finished
 * composite or the gathered leaves. Two callbacks from the key objects feed back in: a leaf's
 * callback re-checks composites at once, and a composite whose waiting runs out replays the leaves
 * that were held back. _leafs and _components carry this pending state across calls until a
 * dispatch or Reset clears them.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Менеджер управления обработки событий по клавишам.
/// </summary>
public class KeysManager {
    #region Events

    /// <summary>
    /// Backing delegate for OnKeyChangedState; DispatchEvent and DispatcStateEvent invoke it and do
    /// nothing when nobody has subscribed.
    /// </summary>
    private Action<IKey> _onKeyChangedState;
    public event Action<IKey> OnKeyChangedState {
        add { _onKeyChangedState += value; }
        remove { _onKeyChangedState -= value; }
    }

    #endregion

    #region Variables

    private List<IKey> _keys;
    /// <summary>
    /// Source of raw statuses; the same controller is given to every leaf and is reset at the end
    /// of each Check.
    /// </summary>
    private IKeyController _keyController;

    /// <summary>
    /// Листья (простые клавиши). Анализируется допустимость события в контексте составных клавиш.
    /// </summary>
    private List<KeyLeaf> _leafs = new List<KeyLeaf>();

    /// <summary>
    /// Составная клавиша.
    /// </summary>
    private List<KeyComponent> _components = new List<KeyComponent>();

    #endregion

    #region Constructor

    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="KeysManager"/>.
    /// </summary>
    /// <param name="keyController">Источник событий по клавишам.</param>
    public KeysManager(IKeyController keyController) {
        _keyController = keyController;
        _keys = new List<IKey>();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Добавить клавишу(ы) для обработки. 
    /// </summary>
    /// <param name="data">Деннные компонинты.</param>
    public void AddKey( params KeyData[] data ) {
        // A null array is ignored, as is any entry whose type is neither Simple nor Composite.
        if ( data == null )
        {
            return;
        }

        for ( int i = 0; i < data.Length; i++ )
        {
            if ( data[i].Type == KeyData.KeyType.Simple )
            {
                _keys.Add( new KeyLeaf( data[i] as KeySimple, _keyController, OnSimpleKeySetStatusDowm ) );
            }

            if ( data[i].Type == KeyData.KeyType.Composite )
            {
                KeyComposite dataComposite = data[i] as KeyComposite;
                KeyComponent keyComponent = new KeyComponent( data[i] as KeyComposite, OnKeyComponentTimeOut );
                // Parts are looked up among keys already added, so a simple key must come earlier
                // in this array or in an earlier call than any composite that lists its id; an id
                // not found passes null to AddKey.
                for ( int j = 0; j < dataComposite.Keys.Length; j++ )
                {
                    keyComponent.AddKey( _keys.Find( ( c ) => {
                        return c.Data.Type == KeyData.KeyType.Simple && c.Data.Id == dataComposite.Keys[j];
                    } ) );
                }

                _keys.Add( keyComponent );
            }
        }


    }

    /// <summary>
    /// Обновление компонента. 
    /// </summary>
    /// <param name="dlTime">Время прошедшее с начала выполнения предыдущего кадра.</param>
    public void Update( float dlTime ) {
        // Passes the frame time to every key, leaves and composites alike, in the order they were
        // added.
        foreach ( IKey key in _keys )
        {
            key.Update( dlTime );
        }
    }

    /// <summary>
    /// Проверить события по клавишам.
    /// </summary>
    public void Check() {
        for ( int i = 0; i < _keys.Count; i++ )
        {
            // Each key's own Check runs first so that its State reflects this frame before it is
            // sorted into the pending lists.
            IKey key = _keys[i];

            // Проверяем состояния каждой клавиши.
            key.Check();

            // Если листик находится в состоянии устойчивого нажатия, заносим в "РАБОТАЮЩИХ".
            if ( key.State != KeyState.None && key.Data.Type == KeyData.KeyType.Simple && !_leafs.Contains( key as KeyLeaf ) )
            {
                _leafs.Add( key as KeyLeaf );
            }

            // A composite joins _components when its state leaves None and is removed when it
            // returns to None, so the list holds only composites in progress.
            if ( _keys[i].Data.Type == KeyData.KeyType.Composite )
            {
                if ( _keys[i].State != KeyState.None && !_components.Contains( _keys[i] as KeyComponent ) )
                {
                    _components.Add( _keys[i] as KeyComponent );
                }

                if ( _keys[i].State == KeyState.None && _components.Contains( _keys[i] as KeyComponent ) )
                {
                    _components.Remove( _keys[i] as KeyComponent );
                }
            }
        }

        // While any composite is in progress, leaf presses are held back; if none of those
        // composites has reached Down, nothing fires and _leafs keeps its entries for a later
        // Check or for OnKeyComponentTimeOut.
        if ( _components.Count != 0 )
        {
            // Only the first composite in Down fires; for example, with leaves A and B collected
            // and a composite over A and B in Down, A and B are reset without being dispatched and
            // only the composite is reported.
            KeyComponent kc = _components.Find( ( c ) => {
                return c.Data.Type == KeyData.KeyType.Composite && c.State == KeyState.Down;
            } );

            if ( kc != null )
            {
                List<KeyComponent> list = _components.FindAll( ( c ) => {
                    return c.State == KeyState.Waiting && c.PressingType == KeyComponent.KeysPressingType.StepByStep;
                } );

                // Waiting step-by-step composites and all collected leaves are reset and both
                // lists cleared before firing, so none of them is dispatched from the pending
                // lists afterwards.
                foreach ( KeyComponent item in list )
                {
                    item.Reset();
                }

                foreach ( KeyLeaf item in _leafs )
                {
                    item.Reset();
                }

                _components.Clear();
                _leafs.Clear();

                DispatchEvent( kc );

                // A simultaneous composite is reset right after firing; a step-by-step one is left
                // as it is.
                if ( kc.PressingType == KeyComponent.KeysPressingType.Simultaneously )
                {
                    kc.Reset();
                }
            }


        }
        else
        {
            // No composite is in progress, so every collected leaf fires in the order it was first
            // collected and the list is emptied.
            for ( int i = 0; i < _leafs.Count; i++ )
            {
  
                DispatchEvent( _leafs[i] );
            }

            _leafs.Clear();
        }

        // Clears the controller's Down and Up statuses; it runs last so every key above has
        // already read them.
        _keyController.ResetStatusKeys();
    }

    /// <summary>
    /// Сбросить состояние компонента.
    /// </summary>
    public void Reset() {
        // Pending lists are dropped before each key is reset, so nothing collected earlier is
        // dispatched afterwards.
        _components.Clear();
        _leafs.Clear();

        foreach ( IKey key in _keys )
        {
            key.Reset();
        }
    }

    /// <summary>
    /// Обработка истечения состояния компонента "Ожидания" события.
    /// </summary>
    /// <param name="key">Составная клавиша.</param>
    private void OnKeyComponentTimeOut( IKey key ) {
        // Acts only when the timed-out composite had been Waiting and leaf presses were being held
        // back.
        if ( key.LastState == KeyState.Waiting && _leafs.Count != 0 )
        {
            // The held leaves are replayed when no composite last ended in Down, or when that
            // composite is step-by-step, in which case it is reset first; _leafs is emptied
            // whenever the outer check passed.
            KeyComponent keyComponent = _keys.Find( ( c ) => {
                return c.Data.Type == KeyData.KeyType.Composite && c.LastState == KeyState.Down;
            } ) as KeyComponent;

            if ( keyComponent == null && _leafs.Count != 0 || keyComponent != null && keyComponent.PressingType == KeyComponent.KeysPressingType.StepByStep )
            {
                if ( keyComponent != null )
                {
                    keyComponent.Reset();
                }

                for ( int i = 0; i < _leafs.Count; i++ )
                {
                    // A leaf whose previous state was Up is replayed as a full Down then Up, any
                    // other leaf as Down only; DispatcStateEvent sets the state on the key before
                    // raising the event, so listeners read the replayed state.
                    if ( _leafs[i].PrevState == KeyState.Up )
                    {

                        DispatcStateEvent( _leafs[i], KeyState.Down );
                        DispatcStateEvent( _leafs[i], KeyState.Up );
                    }
                    else
                    {
                        DispatcStateEvent( _leafs[i], KeyState.Down );
                    }
                }
            }

            _leafs.Clear();
        }
    }

    /// <summary>
    /// Обработка устойчивого нажатия клавиши.
    /// </summary>
    /// <param name="key">Клавиша.</param>
    private void OnSimpleKeySetStatusDowm( IKey key ) {
        // Simultaneous composites in progress are reset before the re-check below, so that check
        // evaluates them from a reset state.
        foreach ( KeyComponent component in _components )
        {
            if ( component.PressingType == KeyComponent.KeysPressingType.Simultaneously )
            {
                component.Reset();
            }
        }

        // Re-checks every composite at once rather than waiting for the next Check, updating
        // _components by the same rule Check uses.
        for ( int i = 0; i < _keys.Count; i++ )
        {
            if ( _keys[i].Data.Type == KeyData.KeyType.Composite )
            {
                _keys[i].Check();
                

                if ( _keys[i].State != KeyState.None && !_components.Contains( _keys[i] as KeyComponent ) )
                {
                    _components.Add( _keys[i] as KeyComponent );
                }

                if ( _keys[i].State == KeyState.None && _components.Contains( _keys[i] as KeyComponent ) )
                {
                    _components.Remove( _keys[i] as KeyComponent );
                }
            }
        }

        // The first composite in progress that is not Waiting is dispatched instead of the leaf;
        // if all are Waiting or none is in progress, the leaf itself fires.
        KeyComponent kc = _components.Find( ( c ) => {
            return c.State != KeyState.Waiting;
        } );

        if ( kc != null )
        {
            DispatchEvent( kc );
        }
        else
        {
            DispatchEvent( key );
        }

    }

    private void DispatchEvent( IKey key ) {
        if ( key == null || _onKeyChangedState == null )
        {
            return;
        }

        _onKeyChangedState( key );
    }

    private void DispatcStateEvent( IKey key, KeyState keyState ) {
        // A None state is never dispatched, and nothing is set on the key when there are no
        // subscribers.
        if ( key == null || _onKeyChangedState == null || keyState == KeyState.None )
        {
            return;
        }

        key.SetState( keyState );
        _onKeyChangedState( key );
    }

    #endregion
}
