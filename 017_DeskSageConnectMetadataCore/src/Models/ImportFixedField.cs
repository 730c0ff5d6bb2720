/*
 * Exposes the Core ImportFixedField under this namespace as an empty subclass marked obsolete.
 */
using Desk.SageConnect.Core.Contracts;
using System;

namespace Desk.SageConnect.Metadata.Core.Models
{
    [Obsolete("Umgezogen nach Desk.SageConnect.Core.Models.ImportFixedField")]
    public class ImportFixedField : Desk.SageConnect.Core.Models.ImportFixedField
    {
    }
}
