/*
 * Displays one fighter's state: health, energy and checkpoint bars, a checkpoint number, nickname,
 * head icon and a row of win lamps. ReadParameter sets the static parts once per parameter. Update
 * re-reads the live values from the IFighterWidgetArg every frame and starts one-second HOTween
 * tweens that ease each bar toward them.
 */
using Holoville.HOTween;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class FighterWidget : HasParameter
{
    public UISlider HealthBar;
    public UISlider CheckPointBar;
    public UISlider EnergyBar;
    public NumberTexture CheckPoint;
    public UILabel NicknameLabel;
    public UILabel WinsLabel;
    public CharacterHeadIconWidget CharacterHeadIconWidget;
    public UISprite[] Wins;
    public MainCameraPointRaundWinFx cameraPoint;
    private int lastWin;

    public IFighterWidgetArg Parameter
    {
        get { return (IFighterWidgetArg) base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {

        // The win counter is reset before the base read, so a new fighter starts from zero
        // recorded wins.
        this.lastWin = 0;
        base.ReadParameter();

        if (this.CharacterHeadIconWidget)
        {
            this.CharacterHeadIconWidget.Parameter = new CharacterHeadIconWidgetArg(Parameter.CharacterType);
        }

        if (NicknameLabel)
        {
            NicknameLabel.text = Parameter.Nickname;
        }

    }

    void Start () {
	
	}
	
	void Update ()
	{

        if (Parameter != null)
        {

            if (this.EnergyBar)
            {
                HOTween.To(this.EnergyBar, 1, new TweenParms().Prop("value", Parameter.Battery/1));                
            }

            if (this.HealthBar)
            {
                // The bar takes the health fraction; for example, 30 of 120 health tweens the
                // slider to 0.25.
                HOTween.To(this.HealthBar, 1, new TweenParms().Prop("value", Parameter.Health/Parameter.HealthMax));
            }

            if (this.CheckPointBar)
            {
                // The bar is inverted: a CheckPoint of 0.2 gives a slider value of 0.8.
                HOTween.To(this.CheckPointBar, 1, new TweenParms().Prop("value", 1.0f - Parameter.CheckPoint));
            }

            

            if (this.CheckPoint)
            {
                // The cast truncates toward zero, so a CheckPoint of 0.9 displays 0.
                this.CheckPoint.SetValue((int) Parameter.CheckPoint);
            }

            for (int i = 0; i < Wins.Length; i++)
            {
                // Lamp i is lit when i is below Wins; with Wins = 2, lamps 0 and 1 show LampEnable
                // and the rest show Lamp.
                Wins[i].spriteName = ((i <= Parameter.Wins - 1) ? "LampEnable" : "Lamp");
            }

            if (cameraPoint && Parameter.Wins!=this.lastWin)
            {
                // Only records the new win count; nothing else happens when the count changes.
                this.lastWin = Parameter.Wins;
            }
        }      

    }
}
