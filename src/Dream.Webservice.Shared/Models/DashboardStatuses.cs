/*
 * Dashboard payload: clients keyed by id and, for each service, status entries whose ClientId
 * indexes Clients.
 */
namespace Dream.Webservice.Shared.Models;

public class DashboardStatuses
{
	public Dictionary<int, ClientEntry> Clients { get; set; } = new();
	public List<StatusEntry> SincronEntries { get; set; } = new();
	public List<StatusEntry> WhatsEntries { get; set; } = new();
	public List<StatusEntry> BackupEntries { get; set; } = new();
}
