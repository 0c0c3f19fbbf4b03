/*
 * Keeps a named naming string and writes each change straight to the platform through the
 * ClientSide singleton. An ID of 0 means the record has not been stored yet: a save then inserts
 * it and keeps the returned ID, and any later save modifies the stored record instead. The
 * name-and-string constructor and both Change methods save at once, while the property setters
 * only change the fields. ApplyToDocuments saves the current values the same way and then links
 * the record to the given documents by their IDs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Platform.Core.Client;
using Platform.Core.Objects;


namespace Platform.Core.Objects
{
    [Serializable]
    public class ItemNamingInfo : PlatformCoreObject, IItemNamingInfo
    {
        /// <summary>
        /// Stays 0 until AddNewItemNamingInfo returns an ID; each save step tests this value to
        /// choose between insert and modify.
        /// </summary>
        [DataColumn("ID", ReadOnly = true)]
        private Int32 m_intID = 0;
        [DataColumn("ItemNamingName")]
        private String m_strItemNamingName = String.Empty;
        [DataColumn("ItemNamingString")]
        private String m_strItemNamingString = String.Empty;

        public ItemNamingInfo()
        {
        }

        public ItemNamingInfo(DataRow dRow)
        {
            // The base class fills the fields from the row, so ID comes from the row and no save
            // is made here.
            SetObjectFields(dRow);
        }

        public ItemNamingInfo(string itemNamingName, string itemNamingString)
        {
            m_strItemNamingName = itemNamingName;
            m_strItemNamingString = itemNamingString;
            // Saves the new record straight away, so an instance built this way holds the returned
            // ID as soon as the constructor finishes.
            AcceptChanges();
        }

        #region Properties

        /// <summary>
        /// The ID of the item naming info.
        /// </summary>
        public Int32 ID
        {
            get { return m_intID; }
        }

       

        /// <summary>
        /// The user defined display name of the ItemNamingInfo; used to identify it.
        /// </summary>
        public String ItemNamingName
        {
            get { return m_strItemNamingName; }
            // Setting the name here only changes the field; nothing is saved until ChangeName,
            // ChangeNamingString or ApplyToDocuments runs.
            set { m_strItemNamingName = value; }
        }

        /// <summary>
        /// The String used to apply the document naming info
        /// </summary>
        public String ItemNamingString
        {
            get { return m_strItemNamingString; }
            set { m_strItemNamingString = value; }
        }

        #endregion
      
        public void ApplyToDocuments(List<IDocument> DocumentsToApplyItemNaming)
        {
            // Same insert-or-modify choice as AcceptChanges, so values set through the properties
            // are saved before the documents are linked.
            if (m_intID == 0)
            {
                ClientSide Platform = Singleton<ClientSide>.Instance();
                m_intID = Platform.AddNewItemNamingInfo(Platform.ClientConnectionString, this.ItemNamingName, this.ItemNamingString);

                List<Int32> DocumentIDs = new List<int>();
                // Only the document IDs are sent; an empty list still calls
                // ApplyItemNamingInfoToDocuments, with no IDs.
                foreach (IDocument d in DocumentsToApplyItemNaming)
                {
                    IDocument doc = d;
                    DocumentIDs.Add(doc.ID); 
                }

                Platform.ApplyItemNamingInfoToDocuments(Platform.ClientConnectionString, m_intID, DocumentIDs);
            }
            else
            {
                ClientSide Platform = Singleton<ClientSide>.Instance();
                Platform.ModifyItemNamingInfo(Platform.ClientConnectionString, m_intID, this.ItemNamingName, this.ItemNamingString);

                List<Int32> DocumentIDs = new List<Int32>();  
                foreach (IDocument d  in DocumentsToApplyItemNaming)
                {
                  IDocument doc = d;
                    DocumentIDs.Add(doc.ID); 
                }

                Platform.ApplyItemNamingInfoToDocuments(Platform.ClientConnectionString, m_intID, DocumentIDs);
            }
        }

        public void ChangeName(string newName)
        {
            m_strItemNamingName = newName;
            AcceptChanges();
        }

        public void ChangeNamingString(string newNamingString)
        {
            m_strItemNamingString = newNamingString;            
            AcceptChanges();
        }

        #region Private
       
          /// <summary>
          /// Does the save for the constructor and both Change methods: with ID 0 it inserts and
          /// keeps the new ID, otherwise it sends the current name and string for the existing ID.
          /// </summary>
          private void AcceptChanges()
        {
            if (m_intID == 0)
            {
                ClientSide Platform = Singleton<ClientSide>.Instance();
                m_intID = Platform.AddNewItemNamingInfo(Platform.ClientConnectionString, this.ItemNamingName, this.ItemNamingString);
            }
            else
            {
                ClientSide Platform = Singleton<ClientSide>.Instance();
                Platform.ModifyItemNamingInfo(Platform.ClientConnectionString, m_intID, this.ItemNamingName, this.ItemNamingString);
            }
        }

        #endregion
    }
}
