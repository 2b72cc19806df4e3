// The tree imports these Smart Device Framework namespaces without using a type from them; a namespace exists
// only with a type in it, so each holds one internal marker.
namespace OpenNETCF.Windows.Forms.Navigation { internal static class NamespaceMarker { } }
namespace OpenNETCF.ComponentModel { internal static class NamespaceMarker { } }
namespace OpenNETCF.Diagnostics { internal static class NamespaceMarker { } }
namespace OpenNETCF.Logging { internal static class NamespaceMarker { } }
namespace OpenNETCF.Reflection { internal static class NamespaceMarker { } }
