/*
 * Carries the ids, folder, title, description and thumbnail of one MediaTemplate row as a plain
 * serializable object whose settable properties are filled either one by one or from an entity in
 * one step.
 */
using System;
using Zalrivex.Skyline.EntityClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// A template's picture and texts as the Silverlight template browser receives them
    /// (MediaTemplateSilverLight.GetTemplateImages*).
    /// </summary>
    [Serializable]
    public class MediaTemplateImageInfo
    {
        public int MediaTemplateId { get; set; }
        public Guid? TemplateId { get; set; }
        public int? TemplateLibraryId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public byte[] Thumbnail { get; set; }

        public MediaTemplateImageInfo()
        {
        }

        /// <summary>
        /// Takes the six values straight from the entity; the template's Xml, product, portal and
        /// uploader are left out.
        /// </summary>
        public MediaTemplateImageInfo(MediaTemplateEntity template)
        {
            MediaTemplateId = template.MediaTemplateId;
            TemplateId = template.TemplateId;
            TemplateLibraryId = template.TemplateLibraryId;
            Title = template.Title;
            Description = template.Description;
            Thumbnail = template.Thumbnail;
        }
    }
}
