/*
 * Reader for SearchForFriendsResult that builds a Friend from the found id and name and hands it
 * to the callback, leaving the data untouched.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.SearchForFriends;

namespace com.VelteRel.Friends.DataSourceReaders
{
	public class SearchForFriendsDsr : DataSourceReaderWrapper
	{
		

		public SearchForFriendsDsr(IDataSourceReader childReader) : base(childReader,
			typeof (SearchForFriendsResult))
		{
			
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var searchResult = source as SearchForFriendsResult;

			// With no callback the result is dropped, because nothing is stored.
			if (searchResult != null && callback != null)
			{
				callback(new Friend(searchResult.FriendId, searchResult.Username));
			}
		}
	}
}
