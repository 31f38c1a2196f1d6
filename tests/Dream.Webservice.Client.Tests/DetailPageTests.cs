/*
 * Opens each service's detail page through the router and checks that it shows the client and its
 * message rows, fetches them again on reload, and sends nothing for a non-numeric id.
 */
using Bunit;
using Dream.Webservice.Shared.Models;
using Dream.Webservice.Shared.Models.Pages;
using Xunit;

namespace Dream.Webservice.Client.Tests;

public class DetailPageTests
{
	static void ShowsTheClientAndReloadsItsRows(string service, Func<string, object> rows)
	{
		var message = "Sincronizado";
		// message is read on each request, so changing it later gives the reload a different row
		// to show; any other path throws with the path as its message.
		using var context = Server.Context(r => r.RequestUri!.PathAndQuery switch
		{
			"/Dashboard/GetCliente?clientId=7" => Server.Json(new Cliente { Cod = 7, Nome = "Mercado" }),
			var path when path == $"/{service}/GetClientInfo?clientId=7" => Server.Json(new[] { rows(message) }),
			var path => throw new InvalidOperationException(path)
		});
		// Detail routes have the form /{service}Info/{id}, for example /SincronInfo/7.
		var page = Server.Open(context, $"/{service}Info/7");

		page.WaitForAssertion(() => Assert.Contains(message, page.FindAll("td").Select(c => c.TextContent.Trim())));
		Assert.Equal(("Mercado", "7"), (page.Find("h2").TextContent, page.Find("em").TextContent));
		message = "Tempo esgotado";
		page.Find("button.btn").Click();
		page.WaitForAssertion(() => Assert.Contains(message, page.FindAll("td").Select(c => c.TextContent.Trim())));
	}

	[Fact]
	public void SincronShowsTheClientAndReloadsItsRows() =>
		ShowsTheClientAndReloadsItsRows("Sincron", m => new SincronPageModel { Message = m });

	[Fact]
	public void WhatsShowsTheClientAndReloadsItsRows() =>
		ShowsTheClientAndReloadsItsRows("Whats", m => new WhatsPageModel { Message = m });

	[Fact]
	public void BackupShowsTheClientAndReloadsItsRows() =>
		ShowsTheClientAndReloadsItsRows("Backup", m => new BackupPageModel { Message = m });

	[Fact]
	public void AClientIdThatIsNotANumberLoadsNothing()
	{
		var requests = 0;
		using var context = Server.Context(_ => { requests++; throw new InvalidOperationException(); });
		Assert.Empty(Server.Open(context, "/SincronInfo/abc").FindAll("td span"));
		Assert.Empty(Server.Open(context, "/WhatsInfo/abc").FindAll("td span"));
		Assert.Empty(Server.Open(context, "/BackupInfo/abc").FindAll("td span"));
		// Every request would be counted here and would throw, so zero shows that no page called
		// the API.
		Assert.Equal(0, requests);
	}
}
