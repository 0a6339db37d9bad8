/*
 * Reads an AuthorizationResults source into AccountData. It stores the returned identity in the
 * static DAOBase.IDENTITY, copies the nickname requirement, server time and Uid, and records email
 * as the login method.
 */
using com.VelteRel.Account.Web.Authorization;
using com.VelteRel.Account.Data;
using Privanor;

namespace com.VelteRel.Account.DataSourceReaders
{
    public class AuthorizationDsr : DataSourceReaderWrapper
    {
        public AuthorizationDsr(IDataSourceReader childReader)
            : base(childReader, typeof(AuthorizationResults))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback)
        {
            AccountData accountData = data as AccountData;
            AuthorizationResults results = source as AuthorizationResults;
            if (results != null && accountData != null)
            {
                // Stored statically rather than on the account, so GetAccountDsr can later copy it
                // into AccountData.Identity.
                DAOBase.IDENTITY = results.Identity;

                accountData.IsRequiredNickname = results.IsRequiredNickname;
                accountData.CurrentTime = results.CurrentTime;

                accountData.LoggedInWith = SocialPlatformType.email;
                accountData.Uid = results.Uid;
            }
        }
    }
}
