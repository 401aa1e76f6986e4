/*
 * A folder in one Chili environment, with its name, path and parent folder name, plus display
 * text, colours, an image URL, a Selected flag and a special-offer flag with its text.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ChiliFolder
    {
        public Guid ChiliFolderId { get; set; }
        public string Environment { get; set; }
        public string FolderName { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// The parent is stored as a folder name rather than as a ChiliFolderId, so linking a
        /// folder to its parent means matching strings.
        /// </summary>
        public string ParentFolderName { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string Description { get; set; }
        public bool? SpecialOffer { get; set; }
        public string SpecialOfferText { get; set; }
        public string TitleColour { get; set; }
        public string BackgroundColour { get; set; }
        public string ImageUrl { get; set; }
        public bool? Selected { get; set; }
    }
}
