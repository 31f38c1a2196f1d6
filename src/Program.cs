/*
 * Starts the WebAssembly client with App mounted at #app and registers its services through
 * AddServices, which the tests also call with their own configuration and base address.
 */
using Dream.Webservice.Client;
using Dream.Webservice.Client.API;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Radzen;
using Refit;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");
Program.AddServices(builder.Services, builder.Configuration, new Uri(builder.HostEnvironment.BaseAddress));

await builder.Build().RunAsync();

partial class Program
{
	public static void AddServices(IServiceCollection services, IConfiguration configuration, Uri baseAddress)
	{
		// The pages tell a lost connection by the HttpRequestException itself, so Refit hands it on unwrapped.
		var settings = new RefitSettings { TransportExceptionFactory = (_, e, _) => e };
		services.AddRefitGeneratedClient<ICliente>(settings).ConfigureHttpClient(c => c.BaseAddress = baseAddress);
		services.AddRefitGeneratedClient<ISafewebClient>(settings).ConfigureHttpClient(c => c.BaseAddress = baseAddress);
		// Only the PSC client takes its base address from the PscUrl setting; the other two call
		// the host the app was served from.
		services.AddRefitGeneratedClient<IPscClient>(settings).ConfigureHttpClient(c => c.BaseAddress = new Uri(configuration["PscUrl"]!));
		services.AddRadzenComponents();
		services.AddOidcAuthentication(o => configuration.Bind("Oidc", o.ProviderOptions));
	}
}
