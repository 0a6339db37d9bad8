/*
 * Plain data class for one transaction record, mapping short JSON keys to properties through
 * JsonFx JsonName attributes. The setters are internal, so only code in this assembly fills it,
 * for example when a response is deserialized.
 */
using Pathfinding.Serialization.JsonFx;

namespace ElvaNia.Billing.Data
{
    public class TransactionDS
    {
        [JsonName(Name = "id")]
        public string ID { get; internal set; }

        [JsonName(Name = "prod")]
        public string ProductID { get; internal set; }

        [JsonName(Name = "name")]
        public string ProductName { get; internal set; }

        [JsonName(Name = "quant")]
        public int ProductQuant { get; internal set; }

        [JsonName(Name = "state")]
        public int State { get; internal set; }

        [JsonName(Name = "attrs")]
        public object Attrs { get; internal set; }

        [JsonName(Name = "с")]
        public int TimeOfBegin { get; internal set; }

        [JsonName(Name = "u")]
        public int TimeOfLastState { get; internal set; }
    }
}
