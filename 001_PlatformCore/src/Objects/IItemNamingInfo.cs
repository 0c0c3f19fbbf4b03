/*
 * Describes a named item-naming rule with a naming string that can be applied to a list of
 * documents. Both the name and the string have setters as well as the ChangeName and
 * ChangeNamingString calls.
 */
using Platform.Core.Proxies;
using System.Collections.Generic;
using Platform.Core.Exceptions;

namespace Platform.Core.Objects
{
    public interface IItemNamingInfo
    {
        int ID { get; }
        string ItemNamingName { get; set; }
        string ItemNamingString { get; set; }
        void ApplyToDocuments(List<IDocument> DocumentsToApplyItemNaming);
        void ChangeName(string newName);
        void ChangeNamingString(string newNamingString);
    }
}
