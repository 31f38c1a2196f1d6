/*
 * One row of a client's Whats page: a tag, message, status, and the times of the last change and
 * communication.
 */
namespace Dream.Webservice.Shared.Models.Pages;

public class WhatsPageModel
{
	public string Tag { get; set; } = "";
	public string Message { get; set; } = "";
	public StatusDashboard Status { get; set; }
	public DateTime LastStatusChangeAt { get; set; }
	public DateTime LastCommunicationAt { get; set; }
}
