/*
 * Display and locking switches for one print station: lock jobs, show print station, show all
 * jobs, show only allocated jobs, and hide jobs allocated to other print stations.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class PrintStationPreference
    {
        public Guid PrintStationPreferenceId { get; set; }
        public Guid PrintStationId { get; set; }
        public bool LockJobs { get; set; }
        public bool ShowPs { get; set; }
        public bool ShowAllJobs { get; set; }
        public bool OnlyShowAllocatedJobs { get; set; }
        public bool HideAllocatedToOtherPs { get; set; }
    }
}
