using System;
using System.Windows.Forms;
using Zalrivex.Skyline.CostManager.Classes;
using Zalrivex.Skyline.FormsCreator.UI.Dialogs;

namespace Zalrivex.Skyline.FormsCreator
{
    /// <summary>
    /// Opens FrmChangePortal with the settings file's portal address and proxy.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            SettingsHelper.CheckIfSettingsFileExists();
            Application.Run(new FrmChangePortal());
        }
    }
}
