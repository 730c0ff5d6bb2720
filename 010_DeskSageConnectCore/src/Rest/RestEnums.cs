/*
 * REST enums: export source kinds SQL, META or Plugin, and route parameter types. ParameterType
 * values jump from 4 to 8 and 10, so they are not consecutive.
 */
using System;
using Grapevine.Server;
using Grapevine.Shared;
using Grapevine.Interfaces.Server;
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Rest
{
    public enum ExportType
    {
        None = 0,
        SQL = 1,
        META = 2,
        Plugin = 3
    }

    public enum ParameterType
    {
        None = 0,

        Boolean = 1,

        Short = 2,

        Integer = 3,

        Decimal = 4,

        Datetime = 8,

        Text = 10

    }
}
