using System.Net;
using System.Net.Http.Json;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;

namespace Dream.Webservice.Client.Tests;

// The server's side of each test: every request the client sends goes to the test's answer.
class Server(Func<HttpRequestMessage, HttpResponseMessage> answer) : HttpMessageHandler
{
	protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken _) =>
		Task.FromResult(answer(request));

	public static HttpResponseMessage Json(object value) => new(HttpStatusCode.OK) { Content = JsonContent.Create(value) };

	public static BunitContext Context(Func<HttpRequestMessage, HttpResponseMessage> answer)
	{
		var context = new BunitContext();
		context.JSInterop.Mode = JSRuntimeMode.Loose;
		Program.AddServices(context.Services, new Uri("http://localhost/"));
		context.Services.ConfigureAll<HttpClientFactoryOptions>(o => o.HttpMessageHandlerBuilderActions.Add(b => b.PrimaryHandler = new Server(answer)));
		return context;
	}
}
