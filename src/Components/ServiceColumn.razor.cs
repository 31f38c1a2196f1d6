/*
 * Parameters for a column that lists clients and their statuses with a page size, merging its own
 * CSS class with any class attribute the caller passes.
 */
using Dream.Webservice.Shared.Models;
using Microsoft.AspNetCore.Components;
using Radzen.Blazor;

namespace Dream.Webservice.Client.Components;

public partial class ServiceColumn
{
	[Parameter]
	public string Class { get; set; } = "";
	[Parameter]
	public string Title { get; set; }
	[Parameter]
	public Dictionary<int, ClientEntry> Clients { get; set; }
	[Parameter]
	public IList<StatusEntry> Statuses { get; set; }
	[Parameter]
	public int PageSize { get; set; }
	[Parameter]
	public EventCallback<ClientEntry> OnClientStatusClick { get; set; }
	[Parameter(CaptureUnmatchedValues = true)]
	public IReadOnlyDictionary<string, object> Attributes { get; set; }
	/// <summary>
	/// Example: Class "col" and class="wide" give "col wide"; a missing, null or empty class
	/// attribute gives Class alone.
	/// </summary>
	private string GetCssClasses()
	{
		return Attributes != null
			&& Attributes.TryGetValue("class", out var css)
			&& !string.IsNullOrEmpty(Convert.ToString(css))
			? $"{Class} {css}"
			: Class;
	}
}
