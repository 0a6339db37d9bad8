/// <summary>
/// Element and attribute names shared by the XML readers, such as SpeedAnimationParser for
/// Configurations/AnimationSpeed.
/// </summary>
public class BasePurchaseXmlReader
{
    public const string NODE_NAME_SPEED_CORECT = "speedCorect";
    public const string NODE_ATTR_TYPE = "type";
}
