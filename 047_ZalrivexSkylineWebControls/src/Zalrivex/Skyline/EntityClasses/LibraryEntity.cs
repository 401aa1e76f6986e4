namespace Zalrivex.Skyline.EntityClasses
{
    using System;

    public partial class LibraryEntity
    {
        /// <summary>
        /// The icon of the library in the library picker, relative to the site root: the plain
        /// library for the user's own unshared library, the shared library otherwise.
        /// </summary>
        public string ImageURL(Guid userId)
        {
            return OwnerId == userId && !AllUsersHaveFullControl ? "images/Library_small.png" : "images/LibraryS_small.png";
        }
    }
}
