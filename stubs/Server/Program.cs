// Stand-in for the servers that Dream.Webservice.Client talks to: the web service, which also hosts the client,
// a plain OpenID Connect sign-in provider under /oidc (code flow with PKCE, unsigned id_token), and the PSC signing
// service under /psc, which signs with an RSA key made at start.
// Every answer is computed from data.json, read on each request, and from the request.
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Dream.Webservice.Shared.Models;
using Dream.Webservice.Shared.Models.Pages;
using Dream.Webservice.Shared.Models.Psc;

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

var codes = new ConcurrentDictionary<string, (string Name, string Nonce, string Challenge, string ClientId)>();
var signedIn = new ConcurrentDictionary<string, string>();
string Issuer(HttpRequest r) => $"{r.Scheme}://{r.Host}/oidc";
string Bearer(HttpRequest r) => r.Headers.Authorization.ToString().Replace("Bearer ", "");

// OpenID Connect discovery documents must also list jwks_uri and the supported response types,
// subject types and id_token signing algorithms; this one gives only the issuer and endpoints.
app.MapGet("/oidc/.well-known/openid-configuration", (HttpRequest r) => new Dictionary<string, string>
{
	["issuer"] = Issuer(r),
	["authorization_endpoint"] = Issuer(r) + "/authorize",
	["token_endpoint"] = Issuer(r) + "/token",
	["userinfo_endpoint"] = Issuer(r) + "/userinfo",
	["end_session_endpoint"] = Issuer(r) + "/logout"
});
app.MapGet("/oidc/authorize", () => Results.Content("<form method=post>Nome: <input name=name> <button>Entrar</button></form>", "text/html"));
app.MapPost("/oidc/authorize", async (HttpRequest r) =>
{
	var q = r.Query;
	var code = Guid.NewGuid().ToString("N");
	codes[code] = ((await r.ReadFormAsync())["name"].ToString(), q["nonce"].ToString(), q["code_challenge"].ToString(), q["client_id"].ToString());
	return Results.Redirect($"{q["redirect_uri"]}?code={code}&state={Uri.EscapeDataString(q["state"].ToString())}");
});
app.MapPost("/oidc/token", async (HttpRequest r) =>
{
	var form = await r.ReadFormAsync();
	// The challenge is always checked as SHA-256 and redirect_uri is not compared, whereas OAuth
	// 2.0 with PKCE also allows the plain method and requires a redirect_uri sent at authorisation
	// to match here.
	if (!codes.TryRemove(form["code"].ToString(), out var c)
		|| Base64Url.EncodeToString(SHA256.HashData(Encoding.ASCII.GetBytes(form["code_verifier"].ToString()))) != c.Challenge)
		return Results.BadRequest(new { error = "invalid_grant" });
	var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	var claims = new { iss = Issuer(r), aud = c.ClientId, sub = c.Name, name = c.Name, nonce = c.Nonce, iat = now, exp = now + 3600 };
	var accessToken = Guid.NewGuid().ToString("N");
	signedIn[accessToken] = c.Name;
	var idToken = $"{Base64Url.EncodeToString("{\"alg\":\"none\"}"u8)}.{Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(claims))}.";
	return Results.Json(new { id_token = idToken, access_token = accessToken, token_type = "Bearer", expires_in = 3600 });
});
// Access tokens here never expire and are never removed, although the token reply gives expires_in
// 3600.
app.MapGet("/oidc/userinfo", (HttpRequest r) => signedIn.TryGetValue(Bearer(r), out var name)
	? Results.Ok(new { sub = name, name })
	: Results.Unauthorized());
app.MapGet("/oidc/logout", (HttpRequest r) => Results.Redirect($"{r.Query["post_logout_redirect_uri"]}?state={r.Query["state"]}"));

bool KnownApp(string id, string secret) => Load().Apps.Exists(a => a.ClientId == id && a.ClientSecret == secret);
bool KnownUser(string name, string password) => Load().Users.Exists(u => u.Username == name && u.Password == password);
var pscTokens = new ConcurrentDictionary<string, bool>();
var key = RSA.Create(2048);

app.MapPut("/SafeWeb/AuthenticateClient", (AuthenticationInfo i) => KnownUser(i.Username, i.Password) ? Results.Ok() : Results.Unauthorized());
app.MapPost("/psc/authorize-ca", (TrustedApp a) => KnownApp(a.ClientId, a.ClientSecret)
	? Results.Ok(new PscAuth { AccessToken = Guid.NewGuid().ToString("N") })
	: Results.Unauthorized());
app.MapPost("/psc/pwd_authorize", (PscAuthorizationInfo i) =>
{
	if (!KnownApp(i.ClientId, i.ClientSecret) || !KnownUser(i.Username, i.Password))
		return Results.Unauthorized();
	var token = Guid.NewGuid().ToString("N");
	pscTokens[token] = true;
	return Results.Ok(new PscToken { AccessToken = token, ExpiresIn = 3600 });
});
app.MapPost("/psc/signature-icp", async (HttpRequest r) =>
{
	if (!pscTokens.ContainsKey(Bearer(r)))
		return Results.Unauthorized();
	var content = Convert.FromBase64String((await r.ReadFormAsync())["content"].ToString());
	return Results.Ok(new PscSignedFile { Signature = Convert.ToBase64String(key.SignData(content, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)) });
});

app.MapFallbackToFile("index.html");
app.Run();

record Client(int Cod, string Nome, string? Logo, List<SincronPageModel> Sincron, List<WhatsPageModel> Whats, List<BackupPageModel> Backup);
record Data(List<Client> Clients, List<AuthenticationInfo> Users, List<TrustedApp> Apps);
