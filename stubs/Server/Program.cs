// Stand-in for the servers that Dream.Webservice.Client talks to: the web service, which also hosts the client.
// Every answer is computed from data.json, read on each request, and from the request.
using System.Text.Json;
using System.Text.Json.Serialization;
using Dream.Webservice.Shared.Models;
using Dream.Webservice.Shared.Models.Pages;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
var app = builder.Build();
var json = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };
Data Load() => JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(app.Environment.ContentRootPath, "data.json")), json)!;
Client? Find(int clientId) => Load().Clients.Find(c => c.Cod == clientId);

app.UseBlazorFrameworkFiles();
app.UseStaticFiles();

app.MapGet("/Dashboard", () =>
{
	var clients = Load().Clients;
	List<StatusEntry> Worst(Func<Client, IEnumerable<StatusDashboard>> rows) => clients.Where(c => rows(c).Any())
		.Select(c => new StatusEntry { ClientId = c.Cod, Status = rows(c).Max() }).ToList();
	return new DashboardStatuses
	{
		Clients = clients.ToDictionary(c => c.Cod, c => new ClientEntry { Id = c.Cod, Name = c.Nome, Logo = c.Logo }),
		SincronEntries = Worst(c => c.Sincron.Select(r => r.Status)),
		WhatsEntries = Worst(c => c.Whats.Select(r => r.Status)),
		BackupEntries = Worst(c => c.Backup.Select(r => r.Status))
	};
});

app.MapPut("/Dashboard/GetCliente", (int clientId) => Find(clientId) is { } c
	? Results.Ok(new Cliente { Cod = c.Cod, Nome = c.Nome, Logo = c.Logo })
	: Results.NotFound());
app.MapPut("/Sincron/GetClientInfo", (int clientId) => Find(clientId)?.Sincron ?? []);
app.MapPut("/Whats/GetClientInfo", (int clientId) => Find(clientId)?.Whats ?? []);
app.MapPut("/Backup/GetClientInfo", (int clientId) => Find(clientId)?.Backup ?? []);

app.MapFallbackToFile("index.html");
app.Run();

record Client(int Cod, string Nome, string? Logo, List<SincronPageModel> Sincron, List<WhatsPageModel> Whats, List<BackupPageModel> Backup);
record Data(List<Client> Clients);
