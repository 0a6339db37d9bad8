/*
 * Applies a confirmed nickname change: the ratings entries are renamed from the profile's old
 * nickname to the server's, then the profile takes the new name.
 */
using com.VelteRel.Games.TribalFight.Profile.Web.SetNickname;
using com.VelteRel.Games.TribalFight.Profile.Data;
using com.VelteRel.Games.TribalFight.Ratings;

namespace com.VelteRel.Games.TribalFight.Profile.DataSourceReaders
{
    public class SetNicknameDsr : DataSourceReaderWrapper
    {
        public SetNicknameDsr(IDataSourceReader childReader):base(childReader, typeof(SetNicknameResult))
        { }

        protected override void ReadCore<T>(com.VelteRel.IData data, T source, DataSourceReaderCallback callback = null)
        { 
            ProfileData profile = data as ProfileData;
            SetNicknameResult result = source as SetNicknameResult;

            if (result != null && profile != null)
            {
                // Must run before the profile is updated, because the old name is read from the
                // profile.
                Ratings.RatingsManager.I.ChangeUserName(profile.Nickname, result.Nickname);
                profile.Nickname = result.Nickname;
            }
        }
    }
}
