// Namespaces that CostManager's code imports but whose types it never uses.
namespace Zalrivex.Skyline.CostManager.Net.Api.Webservices { }
namespace Zalrivex.Skyline.CostManager.Dal.Authentication { }
namespace Zalrivex.Skyline.CostManager.Dal.Misc { }
