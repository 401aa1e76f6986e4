using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.Chili
{
    /// <summary>The Chili folders' rows (ChiliFolders).</summary>
    public class DatabaseHelper
    {
        /// <summary>Clears a deleted image from the environment's folders that showed it.</summary>
        public static void RemoveFolderIamge(SkylineEntities context, string environment, string imageName)
        {
            foreach (var folder in context.ChiliFolders.Where(f => f.Environment == environment && f.ImageUrl == imageName).ToList())
                folder.ImageUrl = null;
            context.SaveChanges();
        }
    }
}
