/*
 * Builds a pending Friend from a create-friendship result and hands it to the callback without
 * adding it to the data.
 */
using System;
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.CreateFriendship;

namespace com.VelteRel.Friends.DataSourceReaders
{
	public class CreateFriendshipDsr : IDataSourceReader
	{
		public Type TypeOfDataSourse { get; private set; }

		public CreateFriendshipDsr()
		{
			TypeOfDataSourse = typeof(CreateFriendshipResult);		
		}
		
		public void Read<T>(IData data, T source, DataSourceReaderCallback callback = null) where T : IDataSource
		{		
			// The generic type must match exactly, so a call whose T is only a base type is
			// ignored even when source is the right object.
			if (data != null && source != null && typeof(T) == TypeOfDataSourse)
			{	
				CreateFriendshipResult cfr = source as CreateFriendshipResult;
				if (cfr != null)
				{
					Friend friend = new Friend(cfr.FriendId, cfr.FriendName);
					friend.State = FriendState.pending;
					
					if(callback != null)
						callback(friend);
				}
			}
		}
	}
}
