using System;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class ResourceStrings
    {
        /// <summary>
        /// Gets a translated text for a portal, or from the global texts only when no portal is given.
        /// </summary>
        public static string TranslateValue(Guid? portalId, string nameSpace, string key, string culture, string subCulture, string type, string defaultValue)
        {
            // no portal's own text belongs to Guid.Empty, so only the global texts answer
            return TranslateValue(portalId ?? Guid.Empty, nameSpace, key, culture, subCulture, type, defaultValue);
        }
    }
}
