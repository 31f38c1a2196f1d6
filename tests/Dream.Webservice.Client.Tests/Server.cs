/*
 * Test harness: builds a bUnit context with the app's own services and settings, then gives every
 * HttpClient a primary handler that answers from the test's function.
 */
using System.Net;
using System.Net.Http.Json;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Http;

namespace Dream.Webservice.Client.Tests;

// The server's side of each test: every request the client sends goes to the test's answer.
class Server(Func<HttpRequestMessage, HttpResponseMessage> answer) : HttpMessageHandler
{
	protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken _)
	{
		var response = answer(request);
		// Setting RequestMessage, as real handlers do, lets code that reads the response reach its
		// request.
		response.RequestMessage = request;
		return Task.FromResult(response);
	}

	public static HttpResponseMessage Json(object value) => new(HttpStatusCode.OK) { Content = JsonContent.Create(value) };

	public static BunitContext Context(Func<HttpRequestMessage, HttpResponseMessage> answer)
	{
		var context = new BunitContext();
		context.JSInterop.Mode = JSRuntimeMode.Loose;
		context.Services.RemoveAll<AuthenticationStateProvider>();
		// Climbs five folders from the test build output to the repository root to read the
		// client's own appsettings.json.
		var settings = Path.Combine(AppContext.BaseDirectory, "../../../../../src/wwwroot/appsettings.json");
		Program.AddServices(context.Services, new ConfigurationBuilder().AddJsonFile(settings).Build(), new Uri("http://localhost/"));
		// This applies to every named HttpClient, so all three Refit clients send their requests
		// to the answer function.
		context.Services.ConfigureAll<HttpClientFactoryOptions>(o => o.HttpMessageHandlerBuilderActions.Add(b => b.PrimaryHandler = new Server(answer)));
		return context;
	}

	public static IRenderedComponent<App> Open(BunitContext context, string path)
	{
		context.Services.GetRequiredService<NavigationManager>().NavigateTo(path);
		return context.Render<App>();
	}
}
