/*
 * Values are powers of two so that roles can be combined, e.g. WorkFlowServer | StandardServer =
 * 3.
 */
using System;

namespace Platform.Core.Proxies
{
    [Flags]
    public enum ServerType
    {
        WorkFlowServer = 1,
        StandardServer = 2,
        ApplicationServer = 4
    }
}
