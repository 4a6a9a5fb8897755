using System;
using System.IO;
using System.Windows.Forms;

namespace Evsavo.Properties
{
    internal sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The program's folder, ending in a separator; etc/ and Resources/ under it hold the
        /// cursors. It is the folder the program's assembly was loaded from (the start folder if
        /// that cannot be told), so a host that starts the program from elsewhere finds it too.
        /// </summary>
        public string InstallDirectory
        {
            get
            {
                string strDir = Application.StartupPath;
                try
                {
                    strDir = Path.GetDirectoryName(new Uri(typeof(Settings).Assembly.CodeBase).LocalPath);
                }
                catch (Exception)
                {
                }
                return strDir + Path.DirectorySeparatorChar;
            }
        }
    }
}
