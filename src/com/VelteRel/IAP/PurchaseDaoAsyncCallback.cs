namespace com.VelteRel.IAP
{
    /// <summary>
    /// Answer of a purchase server call or store call; purchaseCallback is the caller's own
    /// callback, handed through.
    /// </summary>
    public delegate void PurchaseDaoAsyncCallback<T>(bool ok, string error, T result, PurchaseCallback purchaseCallback);
}
