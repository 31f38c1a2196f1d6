/*
 * Renders ClientStatus and ServiceColumn on their own and checks their markup: the text and Radzen
 * colour class for each status, and the card's classes, extra attributes and paging.
 */
using Bunit;
using Dream.Webservice.Client.Components;
using Dream.Webservice.Shared.Models;
using Xunit;

namespace Dream.Webservice.Client.Tests;

public class ComponentTests
{
	[Fact]
	public void ClientStatusTextAndColourFollowTheStatus()
	{
		using var context = Server.Context(_ => throw new InvalidOperationException());
		// Erro, ErroTag and ErroDesconhecido all share the danger colour, so only the text tells
		// them apart.
		foreach (var (status, text, colour) in new[]
		{
			(StatusDashboard.Ok, "Ok", "rz-success"),
			(StatusDashboard.ErroPrevisto, "Erro Previsto", "rz-warning"),
			(StatusDashboard.Erro, "Erro", "rz-danger"),
			(StatusDashboard.ErroTag, "Erro Tag", "rz-danger"),
			(StatusDashboard.ErroDesconhecido, "Erro Desconhecido", "rz-danger")
		})
		{
			var button = context.Render<ClientStatus>(p => p
				.Add(c => c.Client, new ClientEntry { Id = 1, Name = "Mercado" })
				.Add(c => c.Status, new StatusEntry { ClientId = 1, Status = status })).Find("button");
			Assert.Equal(text, button.TextContent.Trim());
			Assert.Contains(colour, button.ClassList);
		}
	}

	[Fact]
	public void ServiceColumnPutsItsClassOnTheCardAndShowsAPageOfStatuses()
	{
		using var context = Server.Context(_ => throw new InvalidOperationException());
		// id is not a parameter, so it passes through to the card; with PageSize 2 over three
		// clients, only the first page of two is shown.
		var column = context.Render<ServiceColumn>(p => p
			.Add(c => c.Class, "col-lg")
			.AddUnmatched("id", "sincron")
			.Add(c => c.PageSize, 2)
			.Add(c => c.Clients, Enumerable.Range(1, 3).ToDictionary(i => i, i => new ClientEntry { Id = i, Name = $"Cliente {i}" }))
			.Add(c => c.Statuses, Enumerable.Range(1, 3).Select(i => new StatusEntry { ClientId = i }).ToList()));

		var card = column.Find(".rz-card");
		Assert.Equal(("sincron", "rz-card rz-variant-filled col-lg"), (card.Id, card.ClassName));
		Assert.Equal(new[] { "Cliente 1", "Cliente 2" }, column.FindAll(".client-name").Select(n => n.TextContent));
	}
}
