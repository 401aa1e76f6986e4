namespace Zalrivex.Skyline.EntityFramework
{
    using System.Linq;

    /// <summary>
    /// The library and the uploader of a document, as the library tiles show them.
    /// </summary>
    public partial class Document
    {
        private User user;

        /// <summary>Filled from the document's LibraryId.</summary>
        public virtual Library Library { get; set; }

        /// <summary>
        /// The user who uploaded the document (UploadedBy), read when first asked for.
        /// </summary>
        public virtual User User
        {
            get
            {
                if (user == null)
                {
                    using (var context = new SkylineEntities())
                    {
                        user = context.Users.FirstOrDefault(u => u.UserId == UploadedBy);
                    }
                }

                return user;
            }

            set
            {
                user = value;
            }
        }
    }
}
