/*
 * Exchange result data source whose "money" JSON field carries the gold, silver and scroll
 * balances.
 */
using com.VelteRel.Games.TribalFight.Items.Web.Buy;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Money.Web.ExchangeGoldToSilver
{
	internal class ExchangeGoldToSilverResults : IDataSource
	{
		[JsonName(Name = "money")]
		public DSBalanceResult Money;
	}
}
