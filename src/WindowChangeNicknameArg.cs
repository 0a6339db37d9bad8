/*
 * Sends a nickname change through the game profile and waits for the result event. Handlers are
 * attached just before the request, and the success and failure handlers each detach both of them,
 * so a request is answered once. Only success runs the stored callback.
 */
using System;
using com.VelteRel.Web;

public class WindowChangeNicknameArg : IWindowChangeNicknameArg, IParameter
{
    #region Methods
    
    public void SetNickname(string nickname, Action callback)
    {
        _callback = callback;
        _prevNickname = Game.Profile.Data.Nickname;

        // Subscribing before the request means a result raised during the SetNickname call itself
        // is still handled.
        Subscribe();

        Game.Profile.SetNickname(nickname);
    }

    private void OnSetNicknameHandler()
    {
        UnSubscribe();

        if (_callback != null)
        {
            _callback();
        }
    }

    /// <summary>
    /// The callback is not run on failure, so a window that passed Hide stays open.
    /// </summary>
    private void OnSetNicknameFaildHandler(WebError error)
    {
        UnSubscribe();
    }

    private void Subscribe()
    {
        Game.Profile.OnSetNickname += OnSetNicknameHandler;
        Game.Profile.OnSetNicknameFaild += OnSetNicknameFaildHandler;
    }

    private void UnSubscribe()
    {
        Game.Profile.OnSetNickname -= OnSetNicknameHandler;
        Game.Profile.OnSetNicknameFaild -= OnSetNicknameFaildHandler;
    }

    #endregion Methods
    
    #region Fields
    
    private Action _callback;

    private string _prevNickname;

    #endregion Fields
}
