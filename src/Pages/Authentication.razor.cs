/*
 * Holds the Action parameter given to the authentication page.
 */
using Microsoft.AspNetCore.Components;

namespace Dream.Webservice.Client.Pages;

public partial class Authentication
{
	[Parameter] public string Action { get; set; }
}
