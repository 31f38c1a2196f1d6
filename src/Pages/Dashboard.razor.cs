/*
 * Loads dashboard statuses from the client API on init and then refreshes them on a timer every
 * CurrentReloadInterval. Each tick reloads only while the page is at the base address. A
 * connection failure with no HTTP status shows an alert, while other HTTP or API errors go to the
 * renderer. Row clicks navigate to detail pages by entry Id.
 */
using Dream.Webservice.Client.API;
using Dream.Webservice.Shared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Radzen;
using Refit;

namespace Dream.Webservice.Client.Pages;

public partial class Dashboard : ComponentBase
{
    [Inject] public ICliente ClientesClient { get; set; } = null!;
    [Inject] private NavigationManager NavigationManager { get; set; } = null!;

    public DashboardStatuses Statuses { get; set; } = new();

    private int ItemsPerPage { get; set; } = 10;
    /// <summary>
    /// Index 2 is the one-minute interval; static fields are set up before instance initializers,
    /// so the array is already filled here.
    /// </summary>
    private ReloadInterval CurrentReloadInterval { get; set; } = reloadIntervals[2];

    private static readonly int[] pageSizes = new[] { 10, 20, 50 };

    private static readonly ReloadInterval[] reloadIntervals = new[]
    {
        new ReloadInterval("10 segundos", TimeSpan.FromSeconds(10)),
        new ReloadInterval("30 segundos", TimeSpan.FromSeconds(30)),
        new ReloadInterval("1 minuto", TimeSpan.FromMinutes(1)),
        new ReloadInterval("5 minutos", TimeSpan.FromMinutes(5))
    };

    private Timer? timer;

    private bool isLoading = false;

    private bool showAlert = false;

    private record ReloadInterval(string Name, TimeSpan Interval);

    private async void Reload(object? _)
    {
        // Timer ticks keep firing after navigating away, so the reload is skipped unless the
        // current address is exactly the base address.
        if (NavigationManager.Uri != NavigationManager.BaseUri)
        {
            return;
        }

        try
        {
            showAlert = false;
            await LoadAsync();
        }
        catch (Exception e) when (e is HttpRequestException or ApiException)
        {
            // A null StatusCode means no HTTP response arrived, so this case becomes a visible
            // alert instead of an error.
            if (e is HttpRequestException { StatusCode: null } && !showAlert)
            {
                showAlert = true;
                await InvokeAsync(StateHasChanged);
            }
            else
            {
                if (showAlert)
                {
                    showAlert = false;
                    await InvokeAsync(StateHasChanged);
                }

                // Hands the error to the renderer as if a lifecycle method had thrown it, so error
                // handling in the page tree sees it.
                await DispatchExceptionAsync(e);
            }
        }
    }

    public async Task LoadAsync()
    {
        Statuses = await ClientesClient.GetDashboardStatusesAsync();
        // InvokeAsync is needed because timer ticks run outside the renderer's synchronization
        // context.
        await InvokeAsync(StateHasChanged);
    }

    public Task SincronClientStatusClick(ClientEntry entry)
    {
        NavigationManager.NavigateTo($"/SincronInfo/{entry.Id}");
        return Task.CompletedTask;
    }

    public Task WhatsClientStatusClick(ClientEntry entry)
    {
        NavigationManager.NavigateTo($"/WhatsInfo/{entry.Id}");
        return Task.CompletedTask;
    }

    public Task BackupClientStatusClick(ClientEntry entry)
    {
        NavigationManager.NavigateTo($"/BackupInfo/{entry.Id}");
        return Task.CompletedTask;
    }

    protected override async Task OnInitializedAsync()
    {
        isLoading = true;
        try
        {
            await LoadAsync();
        }
        finally
        {
            // A failing first load still clears the flag, but the exception propagates and no
            // timer is created.
            isLoading = false;
        }

        // The first tick comes one interval after the initial load, and the null check keeps a
        // second timer from being created.
        if (timer == null)
            timer = new Timer(Reload, null, CurrentReloadInterval.Interval, CurrentReloadInterval.Interval);
    }
}
