/*
 * Declares delegate signatures taking a sender plus a language string or boolean flag.
 */
namespace Zalrivex.Skyline.Web.Pages
{
    // Define the delegate
    public delegate void MasterPageLanguageChanged(object sender, string language);
    /// <summary>
    /// The boolean argument is passed as showedit.
    /// </summary>
    public delegate void OnMasterPageLoaded(object sender, bool showedit);
}
