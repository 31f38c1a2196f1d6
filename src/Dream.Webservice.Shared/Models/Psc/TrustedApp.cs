/*
 * Client id and secret that identify an application to the PSC, under snake_case JSON keys.
 */
using System.Text.Json.Serialization;

namespace Dream.Webservice.Shared.Models.Psc;

public class TrustedApp
{
	[JsonPropertyName("client_id")] public string ClientId { get; set; } = "";
	[JsonPropertyName("client_secret")] public string ClientSecret { get; set; } = "";
}
