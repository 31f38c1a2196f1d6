namespace Dream.Webservice.Shared.Models.Psc;

public class PscSignedFile
{
}
