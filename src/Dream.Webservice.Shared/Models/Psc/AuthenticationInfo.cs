namespace Dream.Webservice.Shared.Models.Psc;

public class AuthenticationInfo
{
}
