/// <summary>
/// Two item-adding modes numbered from one, so the default value zero matches neither member.
/// </summary>
public enum AddItemType
{
    One = 1,
    Two = 2
}
