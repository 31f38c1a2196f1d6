/*
 * PSC access token with its expires_in lifetime, read from a token reply.
 */
using System.Text.Json.Serialization;

namespace Dream.Webservice.Shared.Models.Psc;

public class PscToken
{
	[JsonPropertyName("access_token")] public string AccessToken { get; set; } = "";
	[JsonPropertyName("expires_in")] public int ExpiresIn { get; set; }
}
