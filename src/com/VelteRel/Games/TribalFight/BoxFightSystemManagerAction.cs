/*
 * Callback taking a BoxFightType plus two character type strings.
 */
namespace com.VelteRel.Games.TribalFight
{
    public delegate void BoxFightSystemManagerAction(BoxFightType actionType, string kickCharacterType, string hitCharacterType);
}
