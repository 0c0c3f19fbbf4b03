/*
 * Builds WPF view infos during the assembly scan, copying modal and MDI settings from a
 * WPFFormsViewAttribute when one is present. Only the un-numbered factory is overridden, so extra
 * multi-instance entries still come from the base class as plain ViewInfo objects.
 */
using System;
using Platform.Core.MVP.Core.Configuration.Views;

namespace Platform.Core.MVP.WPFForms.Configuration
{
    public class WPFFormsViewInfosProvider : DefaultViewInfosProvider
	{
        protected override ViewInfo CreateNewViewInfo(Type viewType, ViewAttribute viewAttr)
		{
            WPFFormsViewInfo viewInfo = new WPFFormsViewInfo(viewAttr.ViewName, viewType);

            // A plain ViewAttribute still yields a WPFFormsViewInfo, only with default settings.
            if (!(viewAttr is WPFFormsViewAttribute))
				return viewInfo;

            viewInfo.IsMdiParent = (viewAttr as WPFFormsViewAttribute).IsMdiParent;
            viewInfo.MdiParent = (viewAttr as WPFFormsViewAttribute).MdiParent;
            viewInfo.ShowModal = (viewAttr as WPFFormsViewAttribute).ShowModal;

			return viewInfo;
		}	}
}
