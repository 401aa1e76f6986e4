/*
 * Connection settings for a Chili web service: its URL, environment and login, plus an optional
 * proxy address, port, bypass flag and proxy login.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ChiliConfig
    {
        public Guid ChiliConfigId { get; set; }
        public string WsUrl { get; set; }
        public string WsEnvironment { get; set; }
        public string WsUser { get; set; }
        public string WsPassword { get; set; }
        /// <summary>
        /// UseProxy and ProxyBypass are nullable bools, so code that reads them must treat null
        /// separately from false.
        /// </summary>
        public bool? UseProxy { get; set; }
        public string ProxyUrl { get; set; }
        public int? ProxyPort { get; set; }
        public bool? ProxyBypass { get; set; }
        public string ProxyUsername { get; set; }
        public string ProxyPassword { get; set; }
    }
}
