namespace com.VelteRel.IAP.Web.InitPurchase
{
    public class InitPurchaseRequestParams : PurchaseRequestParams
    {
        /// <summary>
        /// The store's product id.
        /// </summary>
        [Pathfinding.Serialization.JsonFx.JsonName(Name = "prod")]
        public string ProdID;

        [Pathfinding.Serialization.JsonFx.JsonName(Name = "attrs")]
        public Attributes Attrs;

        public class Attributes
        {
            /// <summary>
            /// The price and currency the store shows for the product.
            /// </summary>
            [Pathfinding.Serialization.JsonFx.JsonName(Name = "finance")]
            public FinanceInfo Finance;

            public class FinanceInfo
            {
                [Pathfinding.Serialization.JsonFx.JsonName(Name = "price")]
                public float Price;

                [Pathfinding.Serialization.JsonFx.JsonName(Name = "currency")]
                public string Currency;
            }
        }
    }
}
