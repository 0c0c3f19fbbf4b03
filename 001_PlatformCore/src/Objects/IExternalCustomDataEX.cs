/*
 * Exposes the result of one external custom-data fetch: the source name, the retrieved list, and
 * separate message and error title–text pairs.
 */
using System.Collections.Generic;

namespace Platform.Core.Objects
{
    public interface IExternalCustomDataEX 
    {
        string MessageTitle { get; }
        string MessageText { get; }
        string ErrorTitle { get; }
        string ErrorMessage { get; }
        string ExternalDataSourceName { get; }
        List<CustomDataEX> RetrievedExternalData { get; }
    }

}
