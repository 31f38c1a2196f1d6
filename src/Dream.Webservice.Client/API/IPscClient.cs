/*
 * Refit client for a signing service's two authorization endpoints and its file-signing endpoint.
 */
using Dream.Webservice.Shared.Models.Psc;
using Refit;
using System.Threading.Tasks;

namespace Dream.Webservice.Client.API
{
    public interface IPscClient
    {
        [Post("/authorize-ca")]
        Task<PscAuth> AuthenticateTrustedAppAsync([Body] TrustedApp app);

        [Post("/pwd_authorize")]
        Task<PscToken> AuthorizePwdAsync([Body] PscAuthorizationInfo info);

        [Headers("Accept: application/octet-stream")]
        [Post("/signature-icp")]
        Task<PscSignedFile> SignAsync([Header("Authorization")] string authorization, 
                                      [Body(BodySerializationMethod.UrlEncoded)] PscFileContent content);
    }
}
