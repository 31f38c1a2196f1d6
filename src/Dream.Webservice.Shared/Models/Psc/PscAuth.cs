/*
 * Access token read from the access_token field of a PSC authorisation reply.
 */
using System.Text.Json.Serialization;

namespace Dream.Webservice.Shared.Models.Psc;

public class PscAuth
{
	[JsonPropertyName("access_token")] public string AccessToken { get; set; } = "";
}
