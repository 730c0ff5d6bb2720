/*
 * Response pairing the base error code and message with a DataTable result; neither constructor
 * sets Data.
 */
using System.Data;

namespace Desk.SageConnect.Service.Models
{
    public class ServiceExportResonse : ServiceBaseResponse
    {
        public ServiceExportResonse() { }

        public ServiceExportResonse(int error, string message)
            : base(error, message)
        { }

        public DataTable Data { get; set; }
    }
}
