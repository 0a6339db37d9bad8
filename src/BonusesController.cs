/*
 * Fills the widgets of a battle result screen: the experience bar with its level and gain, the
 * money total and gain, the rating with its direction arrow, and the scroll count. The widgets are
 * public fields assigned in the Unity inspector. Each Add method writes its values straight into
 * them, with no state kept between calls.
 */
using System;
using System.Collections;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using static com.VelteRel.Games.TribalFight.AsynchPvP.Data.AsynchPvPRating;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.Games.TribalFight.Money;
using UnityEngine;
using Math = System.Math;

public class BonusesController : MonoBehaviour
{
    public UISprite exp;
    public UILabel Level;
    public UILabel AddedExp;    
    public UILabel ExpProgress;
    public UILabel MoneyTotal;
    public UILabel AddedMoney;
    public UILabel Currency;
    public UILabel ExpLabel;
    public UILabel ValLabel;
    public UISprite RatingDirection;

    public UILabel RatingPoint;

    public UILabel ScrollNum;

    private float totalExp;

    private int fullWidth = 447;
    private float time = 5f;

    private void Awake()
    {
    }

    public void AddExperience(Character character)
    {
        if (character == null) return;

        var levelsConfig = LevelsConfig.I[character.Type];

        var previousLevel = levelsConfig.GetLevelByExperience(character.Experience.Previous);

        // Equal values count as a gain, so a zero change shows "+0" in green.
        var sign = character.Experience.Value >= character.Experience.Previous ? "+" : "-";

        var color = character.Experience.Value >= character.Experience.Previous ? Color.green : Color.red;

        // The shown maximum is ExperienceMax + 1.
        ExpProgress.text = character.Experience.Value + "/" + (character.Level.ExperienceMax + 1);
 
        // Example: previous 120 and current 80 give "-40" in red.
        AddedExp.text = sign + Math.Abs(character.Experience.Value - character.Experience.Previous);

        AddedExp.color = color;
        // The level number is shown one-based.
        Level.text = ((int)character.Level.Number + 1).ToString();


        // Example: value 50 with max 100 gives 50 * 447 / 100 = 223 pixels.
        exp.width = (int)(character.Experience.Value * fullWidth / character.Level.ExperienceMax);
    }

    public void AddMoney(int added, CurrencyType currensy)
    {
        MoneyTotal.text = MoneyManager.I.Get(currensy).ToString();
        int allMoney = added;
        string cash = allMoney.ToString();
        AddedMoney.text = "+" + cash;
        // Moves ValLabel right by 57 for each digit past the first: "1234" moves it 171. The shift
        // is added to the current position, so each call moves the label further.
        ValLabel.transform.localPosition = new Vector3(ValLabel.transform.localPosition.x + (cash.Length - 1) * 57, ValLabel.transform.localPosition.y, ValLabel.transform.localPosition.z);
        Currency.text = currensy.ToString();
    }

    /// <summary>
    /// Counts the total up by one per step and waits secPerHundred / 100 seconds each time, so
    /// adding 100 takes about secPerHundred seconds.
    /// </summary>
    private IEnumerator StartAddingMoney(int current, int added, float secPerHundred)
    {
        int bonusCash = current;
        int aw = added;
        while (aw != 0)
        {
            aw--;
            bonusCash++;
            MoneyTotal.text = bonusCash.ToString();
            yield return new WaitForSeconds((secPerHundred)/100);
        }
    }

    public void AddRaiting(int raiting)
    {
        RatingPoint.text = raiting.ToString();
    }

    public void AddRaiting(int raiting, AsynchPvPRatingDirection direction)
    {
        RatingPoint.text = raiting.ToString();

        if (RatingDirection)
        {
            // The arrow is hidden when the rating change is zero, and its sprite is picked from
            // the direction.
            RatingDirection.gameObject.SetActive(raiting != 0);

            RatingDirection.spriteName = direction == AsynchPvPRatingDirection.up ? "reit_up" : "reit_down";
        }
    }

    public void AddScrolls(int scrolls)
    {
        ScrollNum.text = scrolls.ToString();
    }
}
