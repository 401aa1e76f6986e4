// Namespaces that the code imports but whose types it never uses.
namespace eWorld.UI { }
namespace eProduct.Schema { }
