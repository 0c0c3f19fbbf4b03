using System;

namespace Platform.Core
{
    /// <summary>
    /// The application modules a user may run; a user's modules are a combination of these flags.
    /// </summary>
    [Flags]
    [Serializable]
    public enum ApplicationModules
    {
        None = 0,
        StandardApplication = 1,
        SmartArchive = 2,
        SmartDirect = 4,
        SmartFlow = 8,
        Standalone = 16,
        RETRIEVAL = 32,
        SCAN = 64,
        WORKFLOW = 128,
        Worker = 256,
        Family = 512,
        Dossier = 1024
    }
}
