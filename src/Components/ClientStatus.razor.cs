/*
 * Maps a client's StatusDashboard value to a display label and a Radzen button style, and exposes
 * a click callback carrying the client.
 */
using Dream.Webservice.Shared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;

namespace Dream.Webservice.Client.Components;

public partial class ClientStatus
{
	[Parameter]
	public ClientEntry Client { get; set; }
	[Parameter]
	public StatusEntry Status { get; set; }
	[Parameter]
	public EventCallback<ClientEntry> ClientStatusClick { get; set; }
	[Inject]
	public TooltipService TooltipService { get; set; }

	/// <summary>
	/// Three error values get spaced labels; any other value uses its enum name.
	/// </summary>
	private string StatusToString(StatusDashboard status) => status switch
	{
		StatusDashboard.ErroTag => "Erro Tag",
		StatusDashboard.ErroDesconhecido => "Erro Desconhecido",
		StatusDashboard.ErroPrevisto => "Erro Previsto",
		_ => status.ToString()
	};

	/// <summary>
	/// Expected errors warn, the other errors are danger, and anything else counts as success.
	/// </summary>
	private ButtonStyle StyleFromStatus(StatusDashboard status) => status switch
	{
		StatusDashboard.ErroPrevisto => ButtonStyle.Warning,
		StatusDashboard.Erro
			or StatusDashboard.ErroTag
			or StatusDashboard.ErroDesconhecido => ButtonStyle.Danger,
		_ => ButtonStyle.Success
	};
}
