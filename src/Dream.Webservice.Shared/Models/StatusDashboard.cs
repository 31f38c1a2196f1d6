/*
 * Service states; declaration order gives the values compared when picking a worst one.
 */
namespace Dream.Webservice.Shared.Models;

public enum StatusDashboard
{
	Ok,
	ErroPrevisto,
	Erro,
	ErroTag,
	ErroDesconhecido
}
