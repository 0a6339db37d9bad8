/*
 * Congratulations window. It shows an icon for the character type given in its parameter, and
 * copies the message and notice into their labels when those labels are assigned.
 */
using com.VelteRel.Games.TribalFight;

public class WindowCongratulations : NGUIWindow
{
    #region Properties

    public IWindowCongratulationsArg Parameter
    {
        get
        {
            return (IWindowCongratulationsArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    #endregion Properties

    #region Methods

    protected override void ReadParameter()
    {
        base.ReadParameter();
        // A parameter must be set by this point, and the icon sprite must be assigned; unlike the
        // labels, neither is null-checked.
        ShowCharacterIcon(Parameter.CharacterType);

        if (MessageLabel)
        {
            MessageLabel.text = Parameter.Message;
        }

        if (NoticeLabel)
        {
            NoticeLabel.text = Parameter.Notice;
        }
    }

    /// <summary>
    /// Also resets Game.NewCharacter to None. A hero uses the chief sprite. The sprite is set to
    /// its native size and then scaled by 1.4, so 100 by 50 becomes 140 by 70, with the casts
    /// dropping any fraction.
    /// </summary>
    private void ShowCharacterIcon(CharacterType chr)
    {
        Game.NewCharacter = CharacterType.None;
        s_Character.spriteName = chr == CharacterType.Hero ? CharacterType.Chief.ToString() : chr.ToString();
        s_Character.MakePixelPerfect();

        s_Character.SetDimensions((int)(s_Character.localSize.x * 1.4f), (int)(s_Character.localSize.y * 1.4f));
    }

    #endregion Methods
    
    #region Fields
    
    public UISprite s_Character;
    public UILabel MessageLabel;
    public UILabel NoticeLabel;

    #endregion Fields
}
