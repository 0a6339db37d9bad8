/*
 * Brings a FriendList into line with a full friend list result. Local friends missing from the
 * result are removed, friends new in the result are added, and each friend's state and
 * availability are copied from the result. A null Friends array leaves the list untouched.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.GetFriendshipList;
using com.VelteRel.Debug;

namespace com.VelteRel.Friends.DataSourceReaders
{
	public class GetFriendshipListDsr : DataSourceReaderWrapper
	{
		public GetFriendshipListDsr(IDataSourceReader childReader) : base(childReader, typeof(GetFriendshipListResult))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback)
		{	
			FriendList fd = data as FriendList;
			GetFriendshipListResult sl = source as GetFriendshipListResult;
			if (fd != null && sl != null && sl.Friends != null)
			{
				DebugManager.Log("sl.Friends.Length = " + sl.Friends.Length);
				for (int i = 0; i < fd.Count; i++)
				{
					Friend friend = fd [i];
					
					bool isFound = false;
					for (int j = 0; j < sl.Friends.Length; j++)
					{
						if (sl.Friends [j].Id == friend.Id)
						{
							isFound = true;
							break;
						}
					}
					
					if (!isFound)
					{
						fd.Remove(friend.Id);
						// Removal shifts the later indices, so after the loop's increment the scan
						// restarts from 0; e.g. removing index 2 of 5 makes index 0 the next one
						// checked.
						i = -1;
					}
				}
				
				for (int i = 0; i < sl.Friends.Length; i++)
				{
					Friend friend;
					if (!fd.Has(sl.Friends[i].Id))
					{
						friend = new Friend(sl.Friends [i].Id, sl.Friends [i].Nickname);
						// The friend is added before State is assigned, so the list's handler sees
						// the assignment and updates CountRequest and raises OnChangedFriendState.
						fd.Add(friend);
					} else 
						friend = fd.GetFriend(sl.Friends[i].Id);

					friend.State = sl.Friends[i].State;
					// InBattle takes precedence over the Online flag.
					if (sl.Friends[i].InBattle)
						friend.AvailabilityStatus = FriendAvailabilityStatus.InBattle;
					else
						friend.AvailabilityStatus = sl.Friends[i].Online ? FriendAvailabilityStatus.Online : FriendAvailabilityStatus.Offline;
				}
				
				if (sl.Friends.Length == 0)
					fd.RemoveAll();
			}
		}
	}
}
