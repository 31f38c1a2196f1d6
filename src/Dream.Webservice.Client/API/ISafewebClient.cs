/*
 * Refit client with one PUT that returns nothing; the task faults on an error status.
 */
using Dream.Webservice.Shared.Models.Psc;
using Refit;
using System.Threading.Tasks;

namespace Dream.Webservice.Client.API
{
    public interface ISafewebClient
    {
        [Put("/SafeWeb/AuthenticateClient")]
        Task AuthenticateClientAsync(AuthenticationInfo info);
    }
}
