namespace com.VelteRel.IAP
{
    /// <summary>
    /// Tells the caller of a purchase step how it ended.
    /// </summary>
    public delegate void PurchaseCallback(bool ok, string error, IIapTransaction transaction);
}
