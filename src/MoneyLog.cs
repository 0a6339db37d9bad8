/*
 * Flat record of one resource change for analytics; DevToDevManager.MoneyEvent reads it.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class MoneyLog  {

    public int Silver;
    public int Gold;
    public int Scrolls;
    public int Fragments;
    public int Experience;
    public string Character;
    public string CharacterPlayer;
    public string Type;
    public string IsWin;
    public string TutorialName;
    public string TutorialStepId;
    public string Item;
    public string Player;

    public MoneyLog(int silver, int gold,int scrolls,int fragments,int experience,
        CharacterType character, string type, bool isWin, string tutorialName = "", string tutorialStepId = "", string item = "")
    {
        Silver = silver;
        Gold = gold;
        Scrolls = scrolls;
        Fragments = fragments;
        Experience = experience;
        // The enum and the bool are stored as text, e.g. isWin true becomes "True".
        Character = character.ToString();
        Type = type;
        IsWin = isWin.ToString();
        // Optional parts default to empty strings, which MoneyEvent treats as absent.
        TutorialName = tutorialName;
        TutorialStepId = tutorialStepId;
        Item = item;
        // The selected character type and the profile nickname are read when the log is built, not
        // when it is sent.
        CharacterPlayer = CharactersFactory.SelectedType.ToString();
        Player = Game.Profile.Data.Nickname;
    }

}
