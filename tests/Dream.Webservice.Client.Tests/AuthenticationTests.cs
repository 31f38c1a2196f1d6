/*
 * Checks that opening the login route initialises the OIDC sign-in with the authority from
 * appsettings.json and then starts it, with the JavaScript calls faked.
 */
using System.Text.Json;
using Bunit;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Xunit;

namespace Dream.Webservice.Client.Tests;

public class AuthenticationTests
{
	[Fact]
	public void LoginRouteStartsTheSignInAtTheConfiguredProvider()
	{
		// Any HTTP request throws here, because sign-in runs through JavaScript interop only.
		using var context = Server.Context(_ => throw new InvalidOperationException());
		context.JSInterop.Setup<RemoteAuthenticationResult<RemoteAuthenticationState>>("AuthenticationService.signIn", _ => true)
			.SetResult(new() { Status = RemoteAuthenticationStatus.Redirect });
		Server.Open(context, "/authentication/login");

		var init = Assert.Single(context.JSInterop.Invocations["AuthenticationService.init"]);
		Assert.Contains("\"Authority\":\"http://localhost:5000/oidc\"", JsonSerializer.Serialize(init.Arguments[0]));
		Assert.Single(context.JSInterop.Invocations["AuthenticationService.signIn"]);
	}
}
