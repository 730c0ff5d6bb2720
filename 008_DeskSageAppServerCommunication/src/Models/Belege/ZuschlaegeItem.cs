/*
 * Member-less type listed in VKBelegRequest.Zuschlaege; Newtonsoft serializes each instance as {}.
 */
using Newtonsoft.Json;

namespace Desk.Sage.AppServer.Communication.Models.Belege
{
    public class ZuschlaegeItem
    {
        public ZuschlaegeItem() { }
    }
}
