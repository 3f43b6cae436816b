/*
 * Starts the trainer on the folder named by the first argument, else Scripts beside the
 * executable, creating it if absent; a second argument is passed on as a script to edit.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Web_MassUpdater_Tool
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string scriptsFolder = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts");
            Directory.CreateDirectory(scriptsFolder);
            Application.EnableVisualStyles();
            Application.Run(args.Length > 1 ? new FormTrainer(scriptsFolder, args[1]) : new FormTrainer(scriptsFolder));
        }
    }
}
