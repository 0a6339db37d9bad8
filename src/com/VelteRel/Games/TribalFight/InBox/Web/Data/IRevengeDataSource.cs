/*
 * Internal data source that carries an array of revenge records.
 */
using com.VelteRel;

namespace com.VelteRel.Games.TribalFight.InBox.Web.Data
{
	internal interface IRevengeDataSource : IDataSource
	{
		DSRevenge[] Revenge { get; set; }
	}
}
