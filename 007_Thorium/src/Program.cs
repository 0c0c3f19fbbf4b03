using System;
using System.Windows.Forms;
using Platform.Core.MVP.Core.Configuration;
using Platform.Core.MVP.Core.Tasks;
using Platform.Core.MVP.WinForms;
using Platform.Core.MVP.WinForms.Configuration;
using Platform.Core.Presenter;
using Platform.WinFormsUIControls.Forms;

namespace Thorium
{
    /// <summary>
    /// The start of the client: the MVP configuration from this assembly's views, then MainTask, whose
    /// first view is the login window. The message loop runs without a main form, because the login
    /// window closes itself before the main window opens; the windows end it with Application.Exit.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            SplashScreenEX.BeginDisplay();
            MVPConfiguration objConfiguration = MVPConfiguration.Create(typeof(Program).Assembly, new WinFormsViewInfosProvider(), typeof(WinFormsViewsManager), typeof(MainTask));
            new UITasksManager(objConfiguration).StartTask(typeof(MainTask));
            Application.Run();
        }
    }
}
