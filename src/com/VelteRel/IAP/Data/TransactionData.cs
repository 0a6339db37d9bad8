/*
 * Holds one in-app purchase transaction. The store fields (IDs, receipt, order, token, signature,
 * package and raw JSON) are mapped to JSON keys through JsonName attributes, while Product, the
 * two timestamps and Attrs carry no attribute. ProductName and ProductQuant are plain readonly
 * fields that only the four-argument constructor fills.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.IAP.Data
{
    public class TransactionData : IIapTransaction
    {
        /// <summary>
        /// Set only by the four-argument constructor; the parameterless one leaves them null and 0.
        /// </summary>
        public readonly string ProductName;
        public readonly int ProductQuant;

        [JsonName(Name="id")]
        public string ID{ get; private set; }

        [JsonName(Name="iapID")]
        public string IapID{ get; set; }

        [JsonName(Name="productID")]
        public string ProductID {
            get;
            internal set;
        }

        [JsonName(Name="receipt")]
        public string Receipt{ get; set; }

        [JsonName(Name="oderId")]
        public string OrderId{ get; set; }

        [JsonName(Name="purchaseToken")]
        public string PurchaseToken{ get; set; }

        [JsonName(Name="signature")]
        public string Signature{ get; set; }

        [JsonName(Name="packageName")]
        public string PackageName{ get; set; }

        [JsonName(Name="originalJson")]
        public string OriginalJson{ get; set; }


        /** Состояние транзакции */
        [JsonName(Name="state")]
        public PurchaseTransactionState State {
            get;
            internal set;
        }

        public IIapProduct Product {
            get;
            internal set;
        }

        /** Время начала транзакции */
        public int TimeOfBegin {
            get;
            internal set;
        }

        /** Время последнего изменения состояния транзакции */
        public int TimeOfLastState {
            get;
            internal set;
        }

        public object Attrs { get; internal set; }

        /// <summary>
        /// productQuant is 1 when the caller omits it.
        /// </summary>
        public TransactionData(string id, string productID, string productName, int productQuant = 1)
        {
            ID = id;
            ProductID = productID;
            ProductName = productName;
            ProductQuant = productQuant;
        }

        public TransactionData()
        {
        }

	    public override string ToString ()
        {
            return ToJson();
	    }

	    public string ToJson()
        {
            // Builds the text by plain concatenation instead of going through a serializer, with
            // State written as its integer value; ToString returns this same text.
            return "{\"id\":" + ID + ",\"iapID\":" + IapID + "\"productID\":" + ProductID + ",\"orderId\":" + OrderId + "\"state\":" + ((int)State) + "\"receipt\":" + Receipt + "}";
        }

    }
}
