/*
 * Holds only a Guid key and the time the row was created.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ChiliTemp
    {
        public Guid ChiliTempId { get; set; }
        public DateTime Created { get; set; }
    }
}
