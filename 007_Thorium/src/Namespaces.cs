// Namespaces that Thorium imports but takes no type from (an empty namespace of another assembly is not
// visible here, so they are declared in this one).
namespace Thorium.Utilities
{
}

namespace Platform.Core.Extensions
{
}

namespace Platform.Core.Objects.Interfaces
{
}

namespace Platform.Core.MVP.ControlArch
{
}

namespace Platform.Core.MVP.Core.Events
{
}

namespace Platform.Core.MVP.Core.Services
{
}

namespace Platform.Core.Presenter.Workflow
{
}

namespace Platform.WinFormsUIControls.Common
{
}
