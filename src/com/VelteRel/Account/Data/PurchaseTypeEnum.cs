namespace com.VelteRel.Account.Data
{
    /// <summary>
    /// Which of a shop item's prices is paid; the name is sent as "purchaseType" and follows the
    /// price fields of ShopItem.
    /// </summary>
    public enum PurchaseTypeEnum
    {
        oneDaySilver,
        sevenDaysSilver,
        sevenDaysGold,
        foreverGold
    }
}
