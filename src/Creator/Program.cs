/*
 * Starts a headless server when the first argument equals the trimmed
 * StringTable.GetTestGameArgument(), passing it the remaining arguments. Otherwise it creates the
 * logging repository, loads localization and runs the main form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dialogs;
using Localization;

namespace Creator
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == StringTable.GetTestGameArgument().Trim())
            {
                ServerHost.RunServer(args.Skip(1).ToArray());
                return;
            }
            log4net.LogManager.CreateRepository(StringTable.GetString34());
            Core.Localizer.GetInstance().Load();
            Application.EnableVisualStyles();
            // Both Application calls must come before any window is created;
            // SetCompatibleTextRenderingDefault throws once one exists.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
