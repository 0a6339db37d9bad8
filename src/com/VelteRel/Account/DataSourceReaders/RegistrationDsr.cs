/*
 * Reads a RegistrationResult into AccountData. It stores the identity statically, copies the
 * server time and marks email as the login method. It leaves IsRequiredNickname and Uid unchanged.
 */
using com.VelteRel.Account.Data;
using com.VelteRel.Account.Web.Registration;
using Privanor;

namespace com.VelteRel.Account.DataSourceReaders
{
    public class RegistrationDsr : DataSourceReaderWrapper
    {
        public RegistrationDsr(IDataSourceReader childReader)
            : base(childReader, typeof(RegistrationResult))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback)
        {
            AccountData accountData = data as AccountData;
            RegistrationResult results = source as RegistrationResult;
            if (results != null && accountData != null)
            {
                DAOBase.IDENTITY = results.Identity;
                accountData.CurrentTime = results.CurrentTime;
                accountData.LoggedInWith = SocialPlatformType.email;
            }
        }
    }
}
