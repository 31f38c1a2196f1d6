/*
 * One row of a client's Sincron page: branch, database type, action, message, status, and the
 * times of the last change and last communication.
 */
namespace Dream.Webservice.Shared.Models.Pages;

public class SincronPageModel
{
	public int BranchId { get; set; }
	public string DbType { get; set; } = "";
	public string Action { get; set; } = "";
	public string Message { get; set; } = "";
	public StatusDashboard Status { get; set; }
	public DateTime LastStatusChangeAt { get; set; }
	public DateTime LastCommunicationAt { get; set; }
}
