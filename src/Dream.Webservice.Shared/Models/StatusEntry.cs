/*
 * One client's status within a single service's dashboard column.
 */
namespace Dream.Webservice.Shared.Models;

public class StatusEntry
{
	public int ClientId { get; set; }
	public StatusDashboard Status { get; set; }
}
