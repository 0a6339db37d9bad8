/*
 * Reader for RemoveFriendshipResult that removes the returned friend id from a FriendList without
 * notifying anyone.
 */
using System.Collections.Generic;
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.RemoveFriendship;

namespace com.VelteRel.Friends.DataSourceReaders
{
	public class RemoveFriendshipDsr : DataSourceReaderWrapper
	{
		public RemoveFriendshipDsr(IDataSourceReader childReader) : base(childReader, typeof (RemoveFriendshipResult))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var list = data as FriendList;
			var removeFriendshipResult = source as RemoveFriendshipResult;
			// Unlike the cancel reader, removal goes ahead even with no callback, and the callback
			// is never called.
			if (list != null && removeFriendshipResult != null)
			{
				list.Remove(removeFriendshipResult.FriendId);
			}
		}
	}
}
