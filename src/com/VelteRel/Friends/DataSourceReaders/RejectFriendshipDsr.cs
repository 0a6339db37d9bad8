/*
 * Removes the rejected friend's id from a FriendList when a RejectFriendshipResult is read,
 * handing the child reader and that result type to the base wrapper.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.ApproveFriendship;
using com.VelteRel.Friends.Web.RejectFriendship;

namespace com.VelteRel.Friends.DataSourceReaders
{
	public class RejectFriendshipDsr : DataSourceReaderWrapper
	{
		public RejectFriendshipDsr(IDataSourceReader childReader) : base(childReader,  typeof(RejectFriendshipResult))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback)
		{
			FriendList fd = data as FriendList;
			RejectFriendshipResult fr = source as RejectFriendshipResult;

			// If either cast fails, the list is left unchanged.
			if (fd != null && fr != null)
				fd.Remove(fr.FriendId);
		}
	}
}
