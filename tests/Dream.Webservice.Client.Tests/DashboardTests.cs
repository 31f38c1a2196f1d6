/*
 * Renders the Dashboard page against canned statuses and checks its columns, the navigation on a
 * click, the connection-lost alert, and where a server error on reload goes.
 */
using System.Net;
using System.Reflection;
using Bunit;
using Dream.Webservice.Client.Pages;
using Dream.Webservice.Shared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Refit;
using Xunit;

namespace Dream.Webservice.Client.Tests;

public class DashboardTests
{
	/// <summary>
	/// Two clients and one entry per service, giving three status buttons in the order Sincron,
	/// Whats, Backup.
	/// </summary>
	static readonly DashboardStatuses statuses = new()
	{
		Clients = { [1] = new() { Id = 1, Name = "Mercado" }, [2] = new() { Id = 2, Name = "Farmácia" } },
		SincronEntries = { new() { ClientId = 1, Status = StatusDashboard.Erro } },
		WhatsEntries = { new() { ClientId = 2, Status = StatusDashboard.ErroTag } },
		BackupEntries = { new() { ClientId = 1, Status = StatusDashboard.Ok } }
	};

	/// <summary>
	/// Reload is private, so the tests reach it by reflection and pass null for its single
	/// argument.
	/// </summary>
	static readonly MethodInfo reload = typeof(Dashboard).GetMethod("Reload", BindingFlags.NonPublic | BindingFlags.Instance)!;

	[Fact]
	public void ShowsTheColumnsAndOpensTheServicePageOfAClickedClient()
	{
		using var context = Server.Context(r => r.RequestUri!.PathAndQuery == "/Dashboard" ? Server.Json(statuses) : throw new InvalidOperationException());
		var page = context.Render<Dashboard>();

		page.WaitForAssertion(() => Assert.Equal(new[] { "Erro", "Erro Tag", "Ok" }, page.FindAll(".rz-button-text").Select(b => b.TextContent)));
		Assert.Equal(new[] { "Sincron", "Whats", "Backup" }, page.FindAll("h5").Select(h => h.TextContent));
		// The second button is client 2's Whats entry, so the click goes to /WhatsInfo/2.
		page.FindAll("button")[1].Click();
		Assert.Equal("http://localhost/WhatsInfo/2", context.Services.GetRequiredService<NavigationManager>().Uri);
	}

	[Fact]
	public void ConnectionLostAlertShowsWhenTheServerCannotBeReachedAndClearsWhenItAnswers()
	{
		var reachable = true;
		// The flag is read on each request, so flipping it switches later reloads between a normal
		// answer and the exception a lost connection gives.
		using var context = Server.Context(_ => reachable ? Server.Json(statuses) : throw new HttpRequestException("Failed to fetch"));
		var page = context.Render<Dashboard>();

		reachable = false;
		page.InvokeAsync(() => reload.Invoke(page.Instance, new object?[] { null }));
		page.WaitForAssertion(() => Assert.Contains("Conexão perdida.", page.Markup));
		reachable = true;
		page.InvokeAsync(() => reload.Invoke(page.Instance, new object?[] { null }));
		page.WaitForAssertion(() => Assert.DoesNotContain("Conexão perdida.", page.Markup));
	}

	[Fact]
	public async Task AServerErrorOnAReloadGoesToTheRendererInsteadOfEndingTheApp()
	{
		var status = HttpStatusCode.OK;
		using var context = Server.Context(_ => status == HttpStatusCode.OK ? Server.Json(statuses) : new(status));
		var page = context.Render<Dashboard>();

		status = HttpStatusCode.InternalServerError;
		// The 500 reaches Reload as an ApiException, which the test then awaits on the renderer's
		// UnhandledException.
		reload.Invoke(page.Instance, new object?[] { null });
		var error = Assert.IsType<ApiException>(await context.Renderer.UnhandledException.WaitAsync(TimeSpan.FromSeconds(5)));
		Assert.Equal(HttpStatusCode.InternalServerError, error.StatusCode);
	}
}
