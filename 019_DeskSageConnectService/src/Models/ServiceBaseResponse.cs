namespace Desk.SageConnect.Service.Models
{
    /// <summary>
    /// Basis der Antworten des REST-Dienstes: Fehlercode (0 = kein Fehler) und Meldung.
    /// </summary>
    public class ServiceBaseResponse
    {
        public ServiceBaseResponse() { }

        public ServiceBaseResponse(int error, string message)
        {
            Error = error;
            Message = message;
        }

        public int Error { get; set; }

        public string Message { get; set; }
    }
}
