/*
 * Fills a panel with the selected character's stats and starts battles from it. Show reads the
 * crewman matching CharactersFactory.SelectedType into the head icon and the stat labels before
 * the base panel shows itself. ToBattle records the opponent and the asynchronous PvP mode. It
 * then either sends an unfinished tutorial to its own matching scene at no cost, or charges 50
 * silver and loads the regular matching scene.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Tutorials;
using UnityEngine;

public class WMSBottomPanel : ComeOutPanel{
    public CharacterHeadIconWidget CharacterHeadIconWidget;

    public UILabel DamageLabel;

    public UILabel HealthLabel;

    public UILabel FireballLabel;

    public UISprite FireballIconSprite;

    private void Start ()
    {
	
	}

	// Update is called once per frame
	private void Update ()
    {
	
	}

    public void OpenCustomize()
    {
        WindowsManager.ShowWindow<WindowDojo>(new WindowDojoArg());
    }

    public void ToBattle(CharacterType characterType)
    {
        // Opponent and mode are set before any scene load, so both the tutorial route and the paid
        // route carry them.
        AsynchPvPManager.I.OpponentCharacter = characterType;
        GameController.Mode = GameMode.PvPAsynch;

        if (TutorialsManager.I.IsAvaliable)
        {
            // While tutorial "2" is unfinished, its current step is marked done and the battle
            // costs nothing, because the method returns before the silver check.
            if (!TutorialsManager.I.GeTutorialById("2").IsDone)
            {
                var step = TutorialsManager.I.GeTutorialById("2").CurrentlyStep;
                step.Done();

                Application.LoadLevel("TutorialMatching");
                return;
            }
        }

        // The check and the deduction both use 50; with less silver, nothing here loads a scene.
        if (MoneyManager.I.Check(CurrencyType.Silver, 50))
        {
            MoneyManager.I.Add(CurrencyType.Silver, -50);
            MoneyLog log = new MoneyLog(50, 0, 0, 0, 0, 0, "Start Battle", true);
            DevToDevManager.MoneyEvent(log);
            Application.LoadLevel("Matching");
        }
    }

    private Character _character;

    public override void Show()
    {
        if (CharacterHeadIconWidget)
        {
            CharacterHeadIconWidget.Parameter = new CharacterHeadIconSmallWidgetArg(CharactersFactory.SelectedType);
        }
        _character = Team.I.GetCrewman(CharactersFactory.SelectedType);
        if (_character != null)
        {
            if (DamageLabel)
            {
                // Damage is scaled by 100 and truncated, so 0.257 shows as 25.
                DamageLabel.text = ((int)(_character.Damage * 100)).ToString();
            }

            if (HealthLabel)
            {
                HealthLabel.text = _character.Health.ToString();
            }

            if (FireballLabel)
            {
                // Spell damage is scaled the same way but has no int cast, so the text is the
                // plain ToString of the product.
                FireballLabel.text = (_character.SpellDamage * 100).ToString();

                if (FireballIconSprite)
                {
                    FireballIconSprite.gameObject.SetActive(true);
                }

                
            }
        }

        // This is called last so the labels are filled before the panel appears; if no crewman is
        // found, the labels keep their earlier text.
        base.Show();
    }
}
