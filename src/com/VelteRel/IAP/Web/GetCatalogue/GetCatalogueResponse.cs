/*
 * Reply shape for getCatalogue: "result" holds "prods", a list of items that each have an internal
 * id, an external id, a name, a price and an amount. Both classes implement IDataSource so they
 * can be passed to Read.
 */
using System.Collections.Generic;
using ElvaNia.Billing.Data;

namespace com.VelteRel.IAP.Web.GetCatalogue
{
    public class GetCatalogueResponse : com.VelteRel.Web.ResponseBase
    {
        [Pathfinding.Serialization.JsonFx.JsonName(Name = "result")]
        public Prods Result;
    }

	public class Prods : IDataSource
	{
		[Pathfinding.Serialization.JsonFx.JsonName(Name = "prods")]
		public List<IAPItemData> ListProds;
	}

	public class IAPItemData : IDataSource
	{
		[Pathfinding.Serialization.JsonFx.JsonName(Name = "id")]
		public string ID;
		[Pathfinding.Serialization.JsonFx.JsonName(Name = "extId")]
		public string ExternalID;
		[Pathfinding.Serialization.JsonFx.JsonName(Name = "name")]
		public string Name;
		/// <summary>
		/// Price and amount arrive as strings, not numbers.
		/// </summary>
		[Pathfinding.Serialization.JsonFx.JsonName(Name = "price")]
		public string Price;
		[Pathfinding.Serialization.JsonFx.JsonName(Name = "amount")]
		public string Amount;
	}
	
}
