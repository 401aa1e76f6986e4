namespace Zalrivex.Skyline.EntityClasses
{
    using System;

    public partial class LibraryEntity
    {
        /// <summary>
        /// Whether the library is the user's own (the user owns it); the library page shows any
        /// other library as a catalogue.
        /// </summary>
        public bool IsPersonalLibrary(Guid userId)
        {
            return OwnerId == userId;
        }
    }
}
