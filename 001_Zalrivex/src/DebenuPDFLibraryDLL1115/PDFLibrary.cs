/*
 * Passes SafetyLevel to the loaded library for this instance; returns 0 when none is loaded.
 */
namespace DebenuPDFLibraryDLL1115
{
    public partial class PDFLibrary
    {
        public int UseUnsafeContentStreams(int SafetyLevel)
        {
            if (dll is null)
            {
                return 0;
            }
            return dll.DebenuPDFLibraryUseUnsafeContentStreams(instanceID, SafetyLevel);
        }
    }
}
