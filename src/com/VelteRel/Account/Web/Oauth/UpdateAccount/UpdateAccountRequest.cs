/*
 * Users-endpoint request with method "updateAccount", whose reply deserializes as
 * UpdateAccountResponse.
 */
namespace com.VelteRel.Account.Web.Oauth.UpdateAccount { 
    internal class UpdateAccountRequest : OauthRequest
    {
        public UpdateAccountRequest() : base(typeof(UpdateAccountResponse))
        {
            Method = "updateAccount";
        }
    }
}
