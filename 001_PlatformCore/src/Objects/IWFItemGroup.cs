/*
 * Describes a workflow item group with a read-only group name and a display name that changes only
 * through ChangeDisplayName. It also has a version, calls to add or remove item types, and Save,
 * Refresh and Delete.
 */
using System;
using Platform.Core.Proxies;
using System.Windows.Forms;
using Platform.Core.Exceptions;
using Platform.Core.Data;

namespace Platform.Core.Objects
{
    public interface IWFItemGroup
    {
        int ID { get; }
        string GroupName { get; }
        string DisplayName { get; }
        int Version { get; }
        void ChangeDisplayName(string newDisplayName);
        void AddWFItemType(IWFItemType wfitemType);
        void RemoveWFItemType(IWFItemType wfitemType);
        void Refresh();
        void Delete();
        void Save();
        string ToString();
        bool FindPredicate(IWFItemGroup objItem);


    }
}
