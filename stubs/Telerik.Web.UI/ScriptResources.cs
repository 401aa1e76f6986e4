// Stand-in for the client scripts that Telerik.Web.UI embeds and the site's pages reference by
// name through their script manager (BasePage): empty scripts under the same resource names.
using System.Web.UI;

[assembly: WebResource("Telerik.Web.UI.Common.Core.js", "text/javascript")]
[assembly: WebResource("Telerik.Web.UI.Common.jQuery.js", "text/javascript")]
[assembly: WebResource("Telerik.Web.UI.Common.jQueryInclude.js", "text/javascript")]
