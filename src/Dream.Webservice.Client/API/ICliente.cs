/*
 * Refit-generated HTTP client for dashboard statuses and per-client records, deserializing each
 * response into the shared models.
 */
using Dream.Webservice.Shared.Models;
using Dream.Webservice.Shared.Models.Pages;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Dream.Webservice.Client.API
{
    public interface ICliente
    {
        [Get("/Dashboard")]
        Task<DashboardStatuses> GetDashboardStatusesAsync();

        /// <summary>
        /// The route has no placeholder, so Refit sends clientId as a query-string parameter on
        /// these PUT calls.
        /// </summary>
        [Put("/Dashboard/GetCliente")]
        Task<Cliente> GetClienteAsync(int clientId);

        [Put("/Sincron/GetClientInfo")]
        Task<List<SincronPageModel>> GetSincronInfoAsync(int clientId);

        [Put("/Whats/GetClientInfo")]
        Task<List<WhatsPageModel>> GetWhatsInfoAsync(int clientId);

        [Put("/Backup/GetClientInfo")]
        Task<List<BackupPageModel>> GetBackupInfoAsync(int clientId);
    }
}
