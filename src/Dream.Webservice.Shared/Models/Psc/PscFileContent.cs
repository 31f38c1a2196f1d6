/*
 * Content to be signed, posted to the PSC as its content field.
 */
using System.Text.Json.Serialization;

namespace Dream.Webservice.Shared.Models.Psc;

public class PscFileContent
{
	[JsonPropertyName("content")] public string Content { get; set; } = "";
}
