/*
 * Namespaces that the code imports with `using` but takes no type from. They are declared empty
 * here so that those imports resolve.
 */
namespace Platform.Config { }
namespace Platform.Config.Data { }
namespace Platform.Utils { }
namespace Platform.Core.Common { }
namespace Platform.Core.Data { }
namespace Platform.Core.Data.DatabasePlugins { }
namespace Platform.Core.Data.Filters { }
namespace Platform.Core.Data.Objects { }
namespace Platform.Core.DataAccessLayer.Sprocs { }
namespace Platform.Core.Exceptions { }
namespace Platform.Core.Executables { }
namespace Platform.Core.Extensions.Collections { }
namespace Platform.Core.Images { }
namespace Platform.Core.Objects.ConfigurationSettings { }
namespace Platform.Core.Objects.Imaging { }
namespace Platform.Core.Objects.Interfaces { }
namespace Platform.Core.Objects.StoredProcedures { }
namespace Platform.Core.Objects.Utilities { }
namespace Platform.Core.Server.Data { }
namespace Platform.Core.Service { }
namespace Platform.Core.StreamObjects { }
namespace Platform.Core.SystemManagement { }
namespace Platform.Core.Types { }
namespace Platform.Core.UIResources.Themes { }
namespace Platform.Core.Utilities { }
namespace Platform.Core.WorkFlow { }
