/*
 * Shows the currently selected character model on a podium. Nothing is shown until WinComics
 * raises isComicsEnd. After that, each Show destroys the current model, waits 0.1 s, loads the
 * current character's prefab from Resources, then places, scales and turns it. It also applies
 * aura, clothing and avatar texture from the Team data. The shown model is kept in a static field,
 * so ShowHide can toggle it without an instance. Update holds its rotation every frame, and
 * OnModellTap plays a random attack animation.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using UnityEngine;

using System.Collections.Generic;
using System;
using System.Collections;

public class CharPodiumController : MonoBehaviour
{   
    public Transform spawnPoint;
    private Animator charAnimator;

    /// <summary>
    /// State names passed to Animator.Play on tap; each one must exist in the model's controller.
    /// </summary>
    private List<string> animationplay = new List<string>{"Combo1","Combo2","Combo3","Combo4","Kick","Punch","StrongPunch","StrongKick"};
    private CharacterType lastCharSelect;

    /// <summary>
    /// Static, so one model is shared across all podium instances.
    /// </summary>
    private static GameObject ShowingChar = null;


	/// <summary>
	/// Static and set on the first comics end, so it stays true for every podium afterward.
	/// </summary>
	static bool canShow;

	void OnEnable()
	{
		WinComics.isComicsEnd += HandleisComicsEnd;
	}


	void OnDisable()
	{
		WinComics.isComicsEnd -= HandleisComicsEnd;
	}

	void HandleisComicsEnd ()
	{
		canShow = true;
		Show();
	}

    public void Show()
    {
		if (canShow) 
		{
			// The old model is removed at once so it is gone during the 0.1 s wait.
			if (ShowingChar != null)
			{
				Destroy(ShowingChar);
			}
			StartCoroutine (WaitAndShow ());
		}
    }

    public static void ShowHide(bool isShow)
    {
        if(ShowingChar)
        {
            ShowingChar.SetActive(isShow);
        }
    }

	IEnumerator WaitAndShow()
	{
		yield return new WaitForSeconds(0.1f);
		// The character is read after the wait, so a selection made during the delay is the one
		// shown.
		lastCharSelect = GetLastChar();
		
		string mdlResourcesPath = GetCharMdl(lastCharSelect);
		
		GameObject mdl_go = (GameObject)Resources.Load(mdlResourcesPath);
		GameObject instGO = (GameObject)Instantiate(mdl_go);
		instGO.transform.parent = this.transform;
		instGO.transform.localPosition = this.spawnPoint.transform.localPosition;

		// For example, a Panda gets 2.5 × 1.2 = 3.0 on every axis.
		float scale = 2.5f * GetScaleFor(lastCharSelect);
		instGO.transform.localScale = new Vector3(scale, scale, scale);
		instGO.transform.localEulerAngles = new Vector3(0, 141, 0);
		
		instGO.GetComponent<AuraController>().Aura(com.VelteRel.Games.TribalFight.Data.Team.I.GetCrewman(lastCharSelect).AuraIndex);
		instGO.GetComponent<ClothingController>().ShowInBattle(lastCharSelect);
		AvatarTemplateManager.I.SetAvatarTexture(instGO, lastCharSelect, 
		                       com.VelteRel.Games.TribalFight.Data.Team.I.GetCrewman(lastCharSelect).AvatarIndex);
		
		// A second check, because another WaitAndShow may have set a model during this one's wait.
		if (ShowingChar != null)
		{
			Destroy(ShowingChar);
		}
		ShowingChar = instGO;
		charAnimator = instGO.GetComponent<Animator>();
	}

    /// <summary>
    /// Per-type size multiplier. Types not listed here, such as Dragon, use 1.0.
    /// </summary>
    private float GetScaleFor(CharacterType type)
    {
        switch (type)
        {
            case CharacterType.TigerBlue:
                return 1.3f;
            case CharacterType.Bull:
                return 1.3f;
            case CharacterType.Panda:
                return 1.2f;
            case CharacterType.Pantera:
                return 1.08f;
            case CharacterType.Kangaroo:
                return 1.4f;
            case CharacterType.Monkey:
                return 1.13f;
            case CharacterType.Wolf:
                return 1.37f;
            case CharacterType.Bat:
                return 1.40f;
            case CharacterType.Bear:
                return 1.30f;
            default:
                return 1.0f;
        }
    }

    private void Update()
    {
        if(ShowingChar != null)
        {
            // The same 141° yaw set at spawn is forced every frame, so the model keeps facing the
            // same way.
            ShowingChar.transform.localEulerAngles = new Vector3(0, 141, 0);
        }
    }

    /// <summary>
    /// Maps a character type to its prefab path under Resources. A type with no case gets an empty
    /// string.
    /// </summary>
    private string GetCharMdl(CharacterType lastCharSelectType)
    {
        switch(lastCharSelectType)
        {
            case CharacterType.TigerBlue:
                return "GameCharacters/chr_TigerBluePref";
            case CharacterType.Pantera:
                return "GameCharacters/chr_PanteraPref";
            case CharacterType.Panda:
                return "GameCharacters/chr_PandaPref";
            case CharacterType.Bull:
                return "GameCharacters/chr_BullPref";        
            case CharacterType.Monkey:
                return "GameCharacters/chr_MonkeyPref";
            case CharacterType.Kangaroo:
                return "GameCharacters/chr_KangooPref";      
            case CharacterType.Wolf:
                return "GameCharacters/chr_Wolf";
            case CharacterType.Bat:
                return "GameCharacters/chr_Vampire";
            case CharacterType.Dragon:
                return "GameCharacters/chr_Dragon";
            case CharacterType.Bear:
                return "GameCharacters/chr_BearPref";
        }

        return string.Empty;
    }

    public void OnModellTap()
    {
        if(charAnimator != null)
        {
            // The integer Random.Range excludes its upper bound, so it picks indices 0 to 7.
            charAnimator.Play(animationplay[UnityEngine.Random.Range(0, animationplay.Count)]);
        }
    }    

    public static CharacterType GetLastChar()
    {
        return Team.I.CurrentCharacter.Type;
    }

    public static void SetLastChar(CharacterType ct)
    {
        Team.I.SetCurrentCharacter(ct);
    }
}
