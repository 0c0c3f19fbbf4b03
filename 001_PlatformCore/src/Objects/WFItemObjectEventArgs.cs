/*
 * Carries the ID and owner of a selected workflow item to event handlers, optionally along with
 * the item object itself.
 */
using System;

namespace Platform.Core.Objects
{
    public class WFItemObjectEventArgs : EventArgs
    {
        public WFItemObjectEventArgs(int wfitemID, string ownedBy)
        {
            this.WFItemID = wfitemID;
            this.ItemOwner = ownedBy;
            // Handlers must allow for a null SelectedWFItem when only the ID and owner are given.
            this.SelectedWFItem = null;
        }
        public WFItemObjectEventArgs(int wfitemID, string ownedBy,WFItem itemObject)
        {
            this.WFItemID = wfitemID;
            this.ItemOwner = ownedBy;
            this.SelectedWFItem = itemObject;
        }

        public string ItemOwner { get; set; }
        public int WFItemID { get; set; }
        public WFItem SelectedWFItem { get; set; }
    }


}
