/*
 * Fetches a client and its Sincron info by the numeric ClientId route value, at init and again
 * when reload is clicked. A missing or non-numeric ClientId leaves both fields null.
 */
using Dream.Webservice.Client.API;
using Dream.Webservice.Shared.Models;
using Dream.Webservice.Shared.Models.Pages;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;

namespace Dream.Webservice.Client.Pages;

public partial class Sincron : ComponentBase
{
    [Parameter] public string? ClientId { get; set; }

    [Inject] private ICliente ClientesClient { get; set; } = null!;
    private IEnumerable<SincronPageModel>? data;

    private Cliente? client;

    protected override Task OnInitializedAsync()
        => LoadData();

    private async Task LoadData()
    {
        if (int.TryParse(ClientId, out var id))
        {
            // The two requests run in order, so if the second throws, client is already updated
            // while data keeps its old value.
            client = await ClientesClient.GetClienteAsync(id);
            data = await ClientesClient.GetSincronInfoAsync(id);
        }
    }

    private async Task OnReloadClicked(MouseEventArgs _)
    {
        await LoadData();
        await InvokeAsync(StateHasChanged);
    }
}
