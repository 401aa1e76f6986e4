using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Zalrivex.Skyline.BusinessLayer.Extensions
{
    /// <summary>
    /// Captions of the order detail's JDF properties (the price part editor's field tree).
    /// </summary>
    public static class JdfProperty
    {
        /// <summary>
        /// The caption of a JDF property: its name split into words ("BodyPaperName" gives
        /// "Body Paper Name"); the same for every portal.
        /// </summary>
        public static string TranslatedValue(PropertyInfo property, Guid portalId)
        {
            return Regex.Replace(property.Name, "(?<=[a-z])(?=[A-Z])", " ");
        }
    }
}
