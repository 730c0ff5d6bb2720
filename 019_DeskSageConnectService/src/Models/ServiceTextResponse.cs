/*
 * Same shape as the export response, but Data is a string, left null by both constructors.
 */
namespace Desk.SageConnect.Service.Models
{
    public class ServiceTextResponse : ServiceBaseResponse
    {
        public ServiceTextResponse() { }

        public ServiceTextResponse(int error, string message)
            : base(error, message)
        { }

        public string Data { get; set; }
    }
}
