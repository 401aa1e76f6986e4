/*
 * Delegates for language-change notices and master-page-loaded notices that carry an edit flag.
 */
namespace Zalrivex.Skyline.Web.Pages
{
    public delegate void MasterPageLanguageChanged(object sender, string language);

    public delegate void OnMasterPageLoaded(object sender, bool showedit);

}
