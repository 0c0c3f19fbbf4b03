/*
 * Builds WinFormsViewInfo objects during the assembly scan, copying modal, MDI and owner settings
 * from a WinFormsViewAttribute. Both factories are overridden; the numbered one also records the
 * instance number and extends the name.
 */
using System;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.WinForms.Configuration;

namespace Platform.Core.MVP.WinForms.Configuration
{
	public class WinFormsViewInfosProvider : DefaultViewInfosProvider
	{
		#region IViewInfosProvider Members

		protected override ViewInfo CreateNewViewInfo(Type viewType, ViewAttribute viewAttr)
		{
			WinFormsViewInfo viewInfo = new WinFormsViewInfo(viewAttr.ViewName, viewType);

		    // A plain ViewAttribute still yields a WinFormsViewInfo, with default window settings.
		    if (!(viewAttr is WinFormsViewAttribute)) 
		        return viewInfo;

		    viewInfo.IsMdiParent = (viewAttr as WinFormsViewAttribute).IsMdiParent;
		    viewInfo.MdiParent = (viewAttr as WinFormsViewAttribute).MdiParent;
		    viewInfo.ShowModal = (viewAttr as WinFormsViewAttribute).ShowModal;
		    viewInfo.Owner = (viewAttr as WinFormsViewAttribute).Owner;

		    return viewInfo;
		}

        protected override ViewInfo CreateNewViewInfo(Type viewType, ViewAttribute viewAttr, int viewNumber)
        {
            WinFormsViewInfo viewInfo = new WinFormsViewInfo(viewAttr.ViewName, viewType);

            // The base provider passes numbers from 1 up, so "Edit" with number 2 becomes "Edit2",
            // matching the key the entry is stored under.
            viewInfo.ViewNumber = viewNumber;
            if (viewNumber>0)
                viewInfo.ViewName += viewNumber;

            if (!(viewAttr is WinFormsViewAttribute)) 
                return viewInfo;

            viewInfo.IsMdiParent = (viewAttr as WinFormsViewAttribute).IsMdiParent;
            viewInfo.MdiParent = (viewAttr as WinFormsViewAttribute).MdiParent;
            viewInfo.ShowModal = (viewAttr as WinFormsViewAttribute).ShowModal;
            viewInfo.Owner = (viewAttr as WinFormsViewAttribute).Owner;

            return viewInfo;
        }

        #endregion
	}
}
