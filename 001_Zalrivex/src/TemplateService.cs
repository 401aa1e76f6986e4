/*
 * WCF operation that returns every media template belonging to one portal. It reads them with a
 * LINQ query over a data context opened on the Skyline connection string.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;

using System.Web;
using System;
using System.Linq;
using System.Configuration;

[ServiceContract(Namespace = "")]
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class TemplateService
{

    [OperationContract]
    public List<MediaTemplate> GetTemplates(Guid portalId)
    {
        string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Skyline"].ToString();
        TemplateLibraryDataContext templates = new TemplateLibraryDataContext(connectionString);

        var results = from template in templates.MediaTemplates where template.PortalId == portalId select template;
        // ToList runs the query here, so rows are loaded before the method returns; a portal with
        // no templates yields an empty list.
        return results.ToList();
    }
}
