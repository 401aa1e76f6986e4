/*
 * A localised string value looked up by namespace and key, optionally scoped to a portal and a
 * language, with a Type string stored beside it.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Localisation
    {
        public Guid LocalisationId { get; set; }
        public Guid? PortalId { get; set; }
        public int? LanguageId { get; set; }
        public string Namespace { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
    }
}
