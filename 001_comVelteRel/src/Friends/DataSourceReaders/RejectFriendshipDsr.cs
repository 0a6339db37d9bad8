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

		/// <summary>
		/// The source is cast to ApproveFriendshipResult even though this reader is registered for
		/// RejectFriendshipResult.
		/// </summary>
		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback)
		{
			FriendList fd = data as FriendList;
			ApproveFriendshipResult fr = source as ApproveFriendshipResult;

			if (fd != null && fr != null)
				fd.Remove(fr.FriendId);
		}
	}
}
