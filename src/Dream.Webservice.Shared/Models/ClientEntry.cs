/*
 * A client's id, name and optional logo, as the dashboard lists it.
 */
namespace Dream.Webservice.Shared.Models;

public class ClientEntry
{
	public int Id { get; set; }
	public string Name { get; set; } = "";
	public string? Logo { get; set; }
}
