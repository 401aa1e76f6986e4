namespace Zalrivex.Skyline.Web.Pages
{
  #region Namespaces
  using BusinessLayer;
  using EntityClasses;
  using System.Text;
  using System.Web;
  using System.Web.Security;

  #endregion

  public partial class MasterPage
  {
    /// <summary>
    /// The signed-in user's catalogues (the libraries shared with the user through a role or a
    /// user link), as an HTML list of links to their library pages. ShowCatalogues puts it in
    /// place of the "#!#Catalogues#!#" token of the editable page areas.
    /// </summary>
    private string GetCataloguesList()
    {
      var applicationName = ApplicationManager.ApplicationName(Global.GlobalWebsites);
      var catalogues = LibraryManager.GetSharedLibrariesOnly(CurrentUserGuid, Roles.GetRolesForUser(), applicationName);

      var html = new StringBuilder();
      html.Append("<ul>");
      foreach (LibraryEntity catalogue in catalogues)
      {
        html.Append("<li><a href=\"" + ResolveUrl("~/Libraries.aspx?lid=" + catalogue.LibraryId) + "\">" +
                    HttpUtility.HtmlEncode(catalogue.Name) + "</a></li>");
      }
      html.Append("</ul>");
      return html.ToString();
    }
  }
}
