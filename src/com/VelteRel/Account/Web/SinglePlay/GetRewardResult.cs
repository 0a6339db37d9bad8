/*
 * Empty data source carried as the result of a reward response.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.SinglePlay
{
	internal class GetRewardResult : IDataSource
	{
	}
}
