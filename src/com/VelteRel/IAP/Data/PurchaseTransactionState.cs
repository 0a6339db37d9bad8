namespace com.VelteRel.IAP.Data
{
    /// <summary>
    /// Where a transaction stands with the server; a new one is Initiated.
    /// </summary>
    public enum PurchaseTransactionState
    {
        Initiated,
        Validated,
        Enrolled,
        Canceled
    }
}
