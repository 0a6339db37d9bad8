/*
 * Serialises a list pairing each FontType with an NGUI UIFont for assignment in the inspector; the
 * manager itself has no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

[System.Serializable]
public class FontPair
{
    public FontType Type;
    public UIFont Font;
}

[System.Serializable]
public class UIManager : MonoBehaviour
{
    [SerializeField] public List<FontPair> Fonts;

    void Start ()
	{
	
	}
	
	void Update () {
	
	}
}
