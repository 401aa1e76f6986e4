/*
 * Lists every row of the Portal table, loaded into memory in a single query with no filter or
 * ordering.
 */
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class PortalHelper
    {
        /// <summary>
        /// Gets every portal.
        /// </summary>
        public static List<Portal> GetAllPortals(SkylineEntities context)
        {
            return context.Portals.ToList();
        }
    }
}
