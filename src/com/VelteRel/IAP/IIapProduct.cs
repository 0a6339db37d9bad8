namespace com.VelteRel.IAP
{
    /// <summary>
    /// A product as the store lists it; Price and Amount are the store's text.
    /// </summary>
    public interface IIapProduct
    {
        string ProductId { get; }
        string Price { get; }
        string CurrencyCode { get; }
        string Amount { get; }
        string Title { get; }
    }
}
