/*
 * Second link of the matching reader chain. It copies the invitation code from an
 * InviteFriendResult into MatchingData.Code.
 */
using com.VelteRel.Matching.Data;
using com.VelteRel.Matching.Web.InviteFriendSync.InviteFriend;

namespace com.VelteRel.Matching.DataSourceReaders
{
    /// <summary>
    /// Keeps the invitation code the server handed out.
    /// </summary>
    public class InviteFriendDsr : DataSourceReaderWrapper
    {
        public InviteFriendDsr(IDataSourceReader childReader)
            : base(childReader, typeof(InviteFriendResult))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var matchingData = data as MatchingData;
            var result = source as InviteFriendResult;
            if (matchingData != null && result != null)
            {
                // MatchingResultDsr also writes Code, so the last reply read sets the value.
                matchingData.Code = result.Code;
            }
        }
    }
}
