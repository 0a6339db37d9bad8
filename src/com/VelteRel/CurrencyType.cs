namespace com.VelteRel
{
    /// <summary>
    /// The names go to the wire and the saved keys (Money_Gold, Money_Silver) as they are.
    /// </summary>
    public enum CurrencyType
    {
        Gold,
        Silver,
        None
    }
}
