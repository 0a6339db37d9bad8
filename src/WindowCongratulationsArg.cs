/*
 * Data holder for the congratulations window. The character type, message and notice are set once
 * in the constructor and are only read afterwards.
 */
using com.VelteRel.Games.TribalFight;

public class WindowCongratulationsArg : IWindowCongratulationsArg, IParameter
{
    #region Properties

    public CharacterType CharacterType { get; private set; }

    public string Message { get; private set; }

    public string Notice { get; private set; }

    #endregion Properties

    #region Constructors
    
    public WindowCongratulationsArg(CharacterType characterType, string msg, string notice)
    {
        CharacterType = characterType;
        Message = msg;
        Notice = notice;
    }

    #endregion Constructors
}
