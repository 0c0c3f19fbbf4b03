using System;
using Platform.Core.Objects;

namespace Platform.Core.Presenter
{
    /// <summary>
    /// This struct keeps all the headers used in the grids that show workflow items
    /// </summary>
    [Serializable]
    public struct WFItemListColumnHeaders
    {
        public string ItemID;
        public string ItemType;
        public string ItemGroup;
        public string ItemOwner;
        public string ItemCheckedOutBy;
        public string ItemDueDate;
        public string ItemOverDue;
        public string ItemCreationDate;
        public string ItemDocuments;
        public string ItemTitle;
        public string ItemStatus;
        public string ItemNotification;
    }
}
