/*
 * Describes one training map: its scene id, its index, and whether it is unlocked; loading it
 * opens character selection for that map.
 */
using System;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class MapWidgetArg : IMapWidgetArg
{
    private MainScreen _mainScreen;
    public MapWidgetArg(string mapId, int index, MainScreen mainScreen)
    {
        this.Id = mapId;
        this.Index = index;
        this._mainScreen = mainScreen;
      
    }

    public string Id
    {
        get;
        private set;
    }

    public int Index
    {
        get;
        private set;
    }

    public bool Active
    {
        get
        {            
            // Unlocked once the index is no higher than LevelsDone, e.g. with LevelsDone at 3,
            // maps 1 to 3 are active and map 4 is not.
            return this.Index <= LevelsManager.LevelsDone;
        }
    }

    public void Load()
    {
        WindowsManager.HideAllWindows();
        WindowsManager.ShowWindow<WindowSelectCharacter>(new WindowSelectCharacterTraningWithMapArg(Id , _mainScreen ,null ));
    }
}
