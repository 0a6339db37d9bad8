/// <summary>
/// Element and attribute names the game's XML readers share.
/// </summary>
public class BasePurchaseXmlReader
{
    public const string NODE_NAME_SPEED_CORECT = "speedCorect";
    public const string NODE_ATTR_TYPE = "type";
}
