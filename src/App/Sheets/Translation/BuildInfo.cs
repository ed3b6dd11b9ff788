/*
 * Holds two two-member enums and BuildInfo's client and minimum version strings, which as
 * constants compile into each place that reads them.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;
using log4net;
using Newtonsoft.Json;
using Core;
using Dialogs;

namespace App.Sheets.Translation {
    public enum Platform {
        Platform0,

        Platform1
    }
    public enum Region {
        Region0,

        Region1
    }
    internal class BuildInfo {
        internal const string ClientVersion = "3.1.3.0";
        internal const string MinimumVersion = "3.1.0.0";
    }
}
