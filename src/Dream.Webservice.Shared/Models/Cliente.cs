/*
 * Client record fetched for a detail page: code, name and optional logo.
 */
namespace Dream.Webservice.Shared.Models;

public class Cliente
{
	public int Cod { get; set; }
	public string Nome { get; set; } = "";
	public string? Logo { get; set; }
}
