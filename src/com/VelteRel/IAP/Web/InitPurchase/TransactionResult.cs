namespace com.VelteRel.IAP.Web.InitPurchase
{
    /// <summary>
    /// A transaction as the server returns it from every order call.
    /// </summary>
    public class TransactionResult : IDataSource
    {
        [Pathfinding.Serialization.JsonFx.JsonName(Name = "id")]
        public string ID;

        [Pathfinding.Serialization.JsonFx.JsonName(Name = "prod")]
        public string ProductID;

        [Pathfinding.Serialization.JsonFx.JsonName(Name = "name")]
        public string ProductName;

        [Pathfinding.Serialization.JsonFx.JsonName(Name = "quant")]
        public int ProductQuant;
    }
}
