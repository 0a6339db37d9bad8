/*
 * Reader for CancelFriendshipResult that removes the returned friend id from a FriendList and
 * passes whatever Remove returns to the callback.
 */
using System.Collections.Generic;
using com.VelteRel.Debug;
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.CancelFriendship;

namespace com.VelteRel.Friends.DataSourceReaders
{
	public class CancelFriendshipDsr : DataSourceReaderWrapper
	{
		public CancelFriendshipDsr(IDataSourceReader childReader) : base(childReader, typeof (CancelFriendshipResult))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var cancelResult = source as CancelFriendshipResult;
			var friendList = data as FriendList;
			// Nothing happens unless all three are present, so without a callback the friend is
			// not removed either.
			if (friendList != null && cancelResult != null && callback != null)
			{
				callback(friendList.Remove(cancelResult.FriendId));
			}
		}
	}
}
