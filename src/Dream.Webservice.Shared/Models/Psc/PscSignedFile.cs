/*
 * Signature read from the signature field of a PSC signing reply.
 */
using System.Text.Json.Serialization;

namespace Dream.Webservice.Shared.Models.Psc;

public class PscSignedFile
{
	[JsonPropertyName("signature")] public string Signature { get; set; } = "";
}
