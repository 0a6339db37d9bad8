using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Money.Web.ExchangeGoldToSilver
{
    /// <summary>
    /// Запрос на обмен золота на серебро
    /// </summary>
	internal class ExchangeGoldToSilverRequest : RequestBase
	{
		/// <summary>
		/// The route and the Method value together select the server's exchange handler.
		/// </summary>
		public ExchangeGoldToSilverRequest() : base("/api/v1/exchange/init", typeof(ExchangeGoldToSilverResponse))
		{
			this.Method = "exchange";
		}
	}
}
