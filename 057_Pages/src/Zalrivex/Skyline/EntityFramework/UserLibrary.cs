namespace Zalrivex.Skyline.EntityFramework
{
    using System.Linq;

    /// <summary>
    /// The user a library is shared with, as the library's permissions page lists them.
    /// </summary>
    public partial class UserLibrary
    {
        private User user;

        /// <summary>The user of UserId, read when first asked for.</summary>
        public User User
        {
            get
            {
                if (user == null)
                {
                    using (var context = new SkylineEntities())
                    {
                        user = context.Users.FirstOrDefault(u => u.UserId == UserId);
                    }
                }

                return user;
            }
        }
    }
}
