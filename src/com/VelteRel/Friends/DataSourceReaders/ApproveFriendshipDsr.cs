/*
 * Marks a friend approved when given an approval result and a FriendList that already holds that
 * friend's id; any other input leaves the data unchanged.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.ApproveFriendship;

namespace com.VelteRel.Friends.DataSourceReaders
{
	public class ApproveFriendshipDsr : DataSourceReaderWrapper
	{
		public ApproveFriendshipDsr(IDataSourceReader childReader) : base(childReader,  typeof(ApproveFriendshipResult))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback)
		{
			FriendList fd = data as FriendList;
			ApproveFriendshipResult fr = source as ApproveFriendshipResult;
			
			if (fd != null && fr != null)
			{
				Friend friend = fd.GetFriend(fr.FriendId);
				if (friend != null)
					friend.State = FriendState.approved;
			}
		}
	}
}
