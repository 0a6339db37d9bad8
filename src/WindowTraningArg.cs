/*
 * Argument for the training window. Constructing it hides the main screen menu and switches the
 * game to training mode, and Close shows the menu again. Start loads a scene named "map" plus a
 * level index.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using UnityEngine;
using com.VelteRel.BattleServer.Model.Data;

public class WindowTraningArg : IWindowTraningArg
{
    private const string LEVEL_ABBREVIATION = "map";

    private readonly int _indexLevelMin;
    private readonly int _indexLevelMax;
    private readonly MainScreen _mainScreen;
    /// <summary>
    /// Static, so the level sequence continues across instances.
    /// </summary>
    private static int _currIndexMap;

    public WindowTraningArg(MainScreen mainScreen, int indexLevelMin, int indexLevelMax)
    {
        _indexLevelMin = indexLevelMin;
        _indexLevelMax = indexLevelMax;
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
        GameController.Mode = GameMode.Training;
    }

    public void Start()
    {
        Application.LoadLevel(SelectSequenceLevel ());
        
    }

    
    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }
    public WindowsMatchingPlayerWidgetArg PlayerLeftParameter
    {
        // Each read returns a new default argument.
        get { return new WindowsMatchingPlayerWidgetArg(); }
    }

    public WindowsMatchingPlayerWidgetArg PlayerRightParameter
    {
        get { return new WindowsMatchingPlayerWidgetArg(); }
    }

    private string SelectRandomLevel()
    {
        // The int overload of Random.Range excludes its upper bound, so the max level is never
        // picked here.
        int num = Random.Range(_indexLevelMin, _indexLevelMax);
        return LEVEL_ABBREVIATION + num;
    }

    private string SelectSequenceLevel()
    {
        // Example with min 1 and max 3: successive calls return map1, map2, map3, then wrap back
        // to map1. An index below min restarts at min.
        _currIndexMap = _currIndexMap < _indexLevelMin ? _indexLevelMin : _currIndexMap;
        
        int num = _currIndexMap;

        if (_currIndexMap + 1 <= _indexLevelMax)
            _currIndexMap++;
        else
        {
            _currIndexMap = _indexLevelMin;
        }
        return LEVEL_ABBREVIATION + num;
    }
}
