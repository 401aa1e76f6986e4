/*
 * Carries one TemplateLibrary folder's id, name, parent and sort order as a plain serializable
 * object, so a receiver can rebuild the folder tree from a flat list through ParentId.
 */
using System;
using Zalrivex.Skyline.EntityClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// A template folder as the Silverlight tree receives it (MediaTemplateSilverLight.GetTreeviewTemplateLibraries).
    /// </summary>
    [Serializable]
    public class MediaTemplateLibrary
    {
        public int TemplateLibraryId { get; set; }
        public string Name { get; set; }
        public int? ParentId { get; set; }
        public int Order { get; set; }

        public MediaTemplateLibrary()
        {
        }

        /// <summary>
        /// Copies the four values from the entity; nothing else is read.
        /// </summary>
        public MediaTemplateLibrary(TemplateLibraryEntity library)
        {
            TemplateLibraryId = library.TemplateLibraryId;
            Name = library.Name;
            ParentId = library.ParentId;
            Order = library.Order;
        }
    }
}
