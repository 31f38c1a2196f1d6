/*
 * Checks that the Refit clients built by Program.AddServices send the requests the servers expect,
 * with Server comparing each request's address, headers and body.
 */
using System.Net;
using Dream.Webservice.Client.API;
using Microsoft.Extensions.DependencyInjection;
using Refit;
using Xunit;

namespace Dream.Webservice.Client.Tests;

public class ApiClientTests
{
	[Fact]
	public async Task SafewebSendsTheCredentialsAndFailsWhenTheyAreRefused()
	{
		// Only this exact JSON body gets 200; the wrong password gets 401.
		using var context = Server.Context(r => r.Method == HttpMethod.Put && r.RequestUri!.ToString() == "http://localhost/SafeWeb/AuthenticateClient"
			&& r.Content!.ReadAsStringAsync().Result == """{"username":"maria","password":"senha123"}"""
			? new(HttpStatusCode.OK) : new(HttpStatusCode.Unauthorized));
		var safeweb = context.Services.GetRequiredService<ISafewebClient>();

		await safeweb.AuthenticateClientAsync(new() { Username = "maria", Password = "senha123" });
		// Refit turns the 401 into an ApiException that carries the status code.
		var refused = await Assert.ThrowsAsync<ApiException>(() => safeweb.AuthenticateClientAsync(new() { Username = "maria", Password = "errada" }));
		Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
	}

	[Fact]
	public async Task PscSignsTheFormEncodedContentWithTheBearerToken()
	{
		// The PSC address comes from PscUrl in appsettings.json, and the content is form-encoded,
		// with each = escaped as %3D.
		using var context = Server.Context(r => r.RequestUri!.ToString() == "http://localhost:5000/psc/signature-icp"
			&& r.Headers.Authorization!.ToString() == "Bearer t1" && r.Content!.ReadAsStringAsync().Result == "content=YXJxdWl2bw%3D%3D"
			? Server.Json(new { signature = "YXNzaW5hZG8=" }) : new(HttpStatusCode.Unauthorized));

		var signed = await context.Services.GetRequiredService<IPscClient>().SignAsync("Bearer t1", new() { Content = "YXJxdWl2bw==" });
		Assert.Equal("YXNzaW5hZG8=", signed.Signature);
	}
}
