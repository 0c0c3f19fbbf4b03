// Namespaces that the code imports but takes no type from.
namespace Platform.WinFormsUIControls.Common
{
}

namespace Platform.WorkFlowUIControls
{
}

namespace Platform.WorkFlowUIControls.Dialogs
{
}

namespace Platform.WorkFlowUIControls.Forms
{
}
