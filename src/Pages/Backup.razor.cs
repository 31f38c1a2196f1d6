/*
 * Backup detail page: loads the client named by the route and its backup rows through the API
 * client, on first render and again on each reload click.
 */
using Dream.Webservice.Client.API;
using Dream.Webservice.Shared.Models;
using Dream.Webservice.Shared.Models.Pages;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace Dream.Webservice.Client.Pages;

public partial class Backup
{
	[Inject] private ICliente ClientesClient { get; set; }
	private IEnumerable<BackupPageModel> data;
	private Cliente client;

	[Parameter] public string ClientId { get; set; }

	protected override Task OnInitializedAsync() => LoadData();

	private async Task LoadData()
	{
		// A non-numeric ClientId leaves client and data null and sends no request.
		if (int.TryParse(ClientId, out int id))
		{
			client = await ClientesClient.GetClienteAsync(id);
			data = await ClientesClient.GetBackupInfoAsync(id);
		}
	}

	private async Task OnReloadClicked(MouseEventArgs e)
	{
		await LoadData();
		await InvokeAsync(StateHasChanged);
	}
}
