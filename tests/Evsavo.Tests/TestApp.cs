using System.IO;
using System.Windows.Forms;

namespace Evsavo.Tests
{
    /// <summary>
    /// Starts the program's main window as Program.Main joins it, for tests that drive its jobs.
    /// </summary>
    internal static class TestApp
    {
        internal static MainFrame Start(params string[] args)
        {
            Program.Setup(args);
            if (File.Exists(ItiApp.LogFile))
                File.Delete(ItiApp.LogFile);
            MainFrame frame = new MainFrame();
            ItiApp.MainFrame = frame;
            frame.Show();
            Application.DoEvents();
            return frame;
        }

        internal static void Close(MainFrame frame)
        {
            frame.Document.m_listObjects.Clear();
            frame._iti6document.IsModified = false;
            // Closing stores the page's splitter distance in the settings; the next test starts
            // with the one before.
            int nSplitter = ItiRegistry.AutoValue.SplitterDistance;
            frame.Close();
            ItiRegistry.AutoValue.SplitterDistance = nSplitter;
            frame.Dispose();
            Application.DoEvents();
            ItiApp.MainFrame = null;
        }

        internal static string Log()
        {
            return File.Exists(ItiApp.LogFile) ? File.ReadAllText(ItiApp.LogFile) : "";
        }
    }
}
