/*
 * Body media and finishing choices, with the same string fields as the front-cover and back-cover
 * classes.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class DocumentBodyTracking
    {
        /// <summary>
        /// The key is spelled TrackingID here but TrackingId in the two cover classes, so code that
        /// handles all three must use each name exactly as written.
        /// </summary>
        public Guid TrackingID { get; set; }
        public string PrinterType { get; set; }
        public string MediaName { get; set; }
        public string FrontCoating { get; set; }
        public string BackCoating { get; set; }
        public string MediaType { get; set; }
        public string MediaColour { get; set; }
        public string MediaOpacity { get; set; }
        public string MediaWeight { get; set; }
        public string FinishedSize { get; set; }
        public string NumUp { get; set; }
        public string PrintedSides { get; set; }
        public string ProductionType { get; set; }
        public string Laminated { get; set; }
        public string PrePunchedHoles { get; set; }
    }
}
