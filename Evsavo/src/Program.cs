using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Evsavo
{
    internal static class Program
    {
        /// <summary>
        /// Arguments: [file to open] [table file]. Both are optional.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Setup(args);
            ItiRegistry.Load();

            ItiApp.MainFrame = new MainFrame();
            Application.Run(ItiApp.MainFrame);

            ItiRegistry.Save();
        }

        /// <summary>
        /// Fills ItiApp's start values from the arguments.
        /// </summary>
        internal static void Setup(string[] args)
        {
            ItiApp.WorkPath = GetWorkPath();
            ItiApp.AppKey = Guid.NewGuid().ToString("N");
            ItiApp.FileName = args.Length > 0 && args[0] != null ? args[0] : "";
            ItiApp.TableName = args.Length > 1 && args[1] != null ? args[1] : "";
            ItiApp.IsProcessCommandLaunch = ItiApp.FileName != "";
            ItiApp.IsProcessCommandLine = false;
            ItiApp.m_listFontNames = new List<string>();
            ItiApp.m_listCharset = new List<byte>();
        }

        /// <summary>
        /// The user's local application data folder + "Evsavo", or the temporary folder if that
        /// cannot be created; always ending in a separator.
        /// </summary>
        private static string GetWorkPath()
        {
            string strPath;
            try
            {
                string strAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                strPath = strAppData != "" ? Path.Combine(strAppData, "Evsavo") : Path.GetTempPath();
                Directory.CreateDirectory(strPath);
            }
            catch (Exception)
            {
                strPath = Path.GetTempPath();
            }
            if (!strPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                strPath += Path.DirectorySeparatorChar;
            }
            return strPath;
        }
    }
}
