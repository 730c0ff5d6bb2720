/*
 * Shape of the live-update client JSON config; Framework's constructor reads only CustomerNumber
 * from it as the customer id for the licence check.
 */
using System;

namespace Desk.SageConnect.Login.Models {
    public class LiveupdateSettings {
        public Int32 Version { get; set; }

        public String CustomerNumber { get; set; }

        public String Namespace { get; set; }

        public Boolean AllowChange { get; set; }

        public Int32 Type { get; set; }

        public String LocalURL { get; set; }

        public String ServerURL { get; set; }


        public String ApplicationRunner { get; set; }

        public String ApplicationParameter { get; set; }
    }
}
