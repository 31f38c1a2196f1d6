/*
 * Credentials for a PSC password authorisation: the application's client id and secret together
 * with the user's name and password, under snake_case JSON keys.
 */
using System.Text.Json.Serialization;

namespace Dream.Webservice.Shared.Models.Psc;

public class PscAuthorizationInfo
{
	[JsonPropertyName("client_id")] public string ClientId { get; set; } = "";
	[JsonPropertyName("client_secret")] public string ClientSecret { get; set; } = "";
	[JsonPropertyName("username")] public string Username { get; set; } = "";
	[JsonPropertyName("password")] public string Password { get; set; } = "";
}
