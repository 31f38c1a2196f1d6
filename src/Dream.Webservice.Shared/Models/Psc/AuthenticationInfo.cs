/*
 * Username and password, sent as JSON under lowercase keys to authenticate a user.
 */
using System.Text.Json.Serialization;

namespace Dream.Webservice.Shared.Models.Psc;

public class AuthenticationInfo
{
	[JsonPropertyName("username")] public string Username { get; set; } = "";
	[JsonPropertyName("password")] public string Password { get; set; } = "";
}
