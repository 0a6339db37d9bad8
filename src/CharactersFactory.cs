/*
 * Scene singleton that clones fighter prefabs by character type from the FighterViews list.
 * SelectedType is a static selection that is pushed to Team only when it changes.
 */
using UnityEngine;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;

public class CharactersFactory : MonoBehaviour
{
    private static CharacterType _selectedType;

	/// <summary>
	/// Set in Awake, so it is null until this component's Awake has run.
	/// </summary>
	public static CharactersFactory I = null;

	void Awake ()
	{ 
		I = this;
	}

    public List<FighterView> FighterViews;

    public static CharacterType SelectedType
    {
        get { return _selectedType; }
        set
        {
            // Assigning the current value, including the enum default at start-up, does not call
            // Team.
            if (_selectedType != value)
            {
                _selectedType = value;
                Team.I.SetCurrentCharacter(_selectedType);
            }
        }
    }

	void Update ()
	{
	
	}

    public FighterView Create(CharacterType characterType)
    {
        // The first prefab in the list with a matching type is used.
        FighterView  origGO = FighterViews.Find(c => c.CharacterType == characterType);

        if (origGO != null)
        {
            // Instantiating a component clones its whole GameObject and returns the copy's
            // component; the type check guards that result.
            Object go = Instantiate(origGO);
            
            if (go && go is FighterView)
            {
                return go as FighterView;                
            }
            else
            {
                DestroyImmediate(go);
            }
        }

        // Null means there is no prefab for the type or the clone failed.
        return null;
    }
}
