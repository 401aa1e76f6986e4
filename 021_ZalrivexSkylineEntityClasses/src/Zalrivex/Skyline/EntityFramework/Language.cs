/*
 * A language with an integer key and a name, belonging to one portal or to none.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Language
    {
        public int LanguageId { get; set; }
        public Guid? PortalId { get; set; }
        public string Language1 { get; set; }
    }
}
