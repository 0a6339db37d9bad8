/*
 * Tutorial window argument holding a close callback, which Close invokes if one was given. The
 * tutorial id passed in is not stored.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;
using System;
using UnityEngine;

public class WindowTutorialArg : IWindowTutorialArg
{
    private readonly Action _onClose;
    

    public WindowTutorialArg(string tutorialId, Action onClose)
    {
        _onClose = onClose;
        
    }

    public void Close()
    {
        if (_onClose != null)
        {
            _onClose();
        }
    }


    public Texture Picture
    {
        get; private set;
    }


    public bool IsNeedShow
    {
        get;private set;
    }
}
