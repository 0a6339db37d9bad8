/*
 * Result type for readDuelLoss with no fields, so nothing from the result is kept.
 */
namespace com.VelteRel.Duels.Web.ReadDuelLoss
{
	class ReadDuelLossResult : IDataSource
	{
	}
}
