/*
 * A template for the tasks of a work-flow item type: name, priority, category, the days before a
 * task is due and a note. Save adds a new template (keeping the returned ID) or modifies a stored
 * one through the ClientSide singleton.
 */
using System;
using System.Data;
using Platform.Core.Client;

namespace Platform.Core.Objects
{
    /// <summary>
    /// Every server call goes through the ClientSide singleton with its current connection string,
    /// and writes also pass its current user name, so a template works against whichever database
    /// the client currently uses. An ID above zero marks a stored template: Refresh and Delete do
    /// nothing without one, and Save chooses between modifying and adding by it. The ID has no
    /// setter and changes only through a row, a copied reload or the add result.
    /// </summary>
    [Serializable]
    public class TaskTemplate : PlatformCoreObject, ITaskTemplate
    {
        #region member variables
        [DataColumn("ID")]
        private int m_intID;
        [DataColumn("TemplateName")]
        private string m_strTemplateName = string.Empty;
        [DataColumn("Priority")]
        private int m_intPriority;
        [DataColumn("Category")]
        private int m_intCategory;
        [DataColumn("DefaultDaysBeforeDue")]
        private int m_intDefaultDaysBeforeDue;
        [DataColumn("Note")]
        private string m_strNote = string.Empty;
        #endregion

        #region Constructors
        public TaskTemplate()
        {
        }

        public TaskTemplate(DataRow objRow)
        {
            SetObjectFields(objRow);
        }
        #endregion

        #region Properties
        public int ID
        {
            get { return m_intID; }
        }

        public string TemplateName
        {
            get { return m_strTemplateName; }
            set { m_strTemplateName = value; }
        }

        public int Priority
        {
            get { return m_intPriority; }
            set { m_intPriority = value; }
        }

        public int Category
        {
            get { return m_intCategory; }
            set { m_intCategory = value; }
        }

        public int DefaultDaysBeforeDue
        {
            get { return m_intDefaultDaysBeforeDue; }
            set { m_intDefaultDaysBeforeDue = value; }
        }

        public string Note
        {
            get { return m_strNote; }
            set { m_strNote = value; }
        }
        #endregion

        #region Member methods
        public void Refresh()
        {
            // An unsaved template has nothing to reload; a null result, or one with another ID,
            // leaves every field as it was.
            if (m_intID > 0)
            {
                ClientSide objClient = Singleton<ClientSide>.Instance();
                TaskTemplate objTemplate = objClient.GetTaskTemplateByID(objClient.ClientConnectionString, m_intID);
                if (objTemplate != null && objTemplate.ID == m_intID)
                    CopyPrivateFields(objTemplate);
            }
        }

        public void Delete()
        {
            // Nothing happens for an unsaved template; after a delete, this object keeps its ID
            // and fields.
            if (m_intID > 0)
            {
                ClientSide objClient = Singleton<ClientSide>.Instance();
                objClient.DeleteTaskTemplateByID(objClient.ClientConnectionString, m_intID);
            }
        }

        public void Save()
        {
            ClientSide objClient = Singleton<ClientSide>.Instance();
            // Adding stores the returned ID, so the next Save modifies the template instead of
            // adding it again; if the returned ID is zero or less, the next Save adds once more.
            if (m_intID > 0)
                objClient.ModifyTaskTemplate(objClient.ClientConnectionString, m_intID, this, objClient.CurrentUserName);
            else
                m_intID = objClient.AddNewTaskTemplate(objClient.ClientConnectionString, this, objClient.CurrentUserName);
        }

        public override string ToString()
        {
            return m_strTemplateName;
        }

        public bool FindPredicate(ITaskTemplate objItem)
        {
            // Matches on ID alone, so two unsaved templates, both with ID zero, count as equal; a
            // null argument throws.
            return objItem.ID == m_intID;
        }
        #endregion
    }
}
