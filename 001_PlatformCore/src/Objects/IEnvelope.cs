/*
 * Describes an envelope that groups documents and workflow items, with its own name, user, note
 * and deletion state. Members are added and removed by integer ID but read back as IDocument and
 * IWFItem lists. Delete takes the name of the acting user.
 */
using System;
using Platform.Core.Proxies;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Platform.Core.Objects
{
    public interface IEnvelope
    {
        int ID { get; }
        string EnvelopeName { get; set; }
        DateTime DateCreated { get; }
        bool Deleted { get; set; }
        DateTime DateDeleted { get; }
        string EnvelopeUser { get; set; }
        string Note { get; set; }
        string CreatedBy { get; }
        List<IDocument> Documents { get; }
        List<IWFItem> WFItems { get;}
        void AddDocument(int DocumentID);
        void RemoveDocument(int DocumentID);
        void AddWFItem(int WFItemID);
        void RemoveWFItem(int WFItemID);
        void Delete(string userName);

    }
}
