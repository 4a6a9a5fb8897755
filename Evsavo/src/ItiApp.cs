using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Evsavo
{
    /// <summary>
    /// Program-wide state shared by the main window, the views, the objects and the property
    /// sheets. Program.Main fills the start values before the main window is created.
    /// </summary>
    internal static partial class ItiApp
    {
        #region start values
        /// <summary>
        /// The one main window; set by Program.Main right after it is created.
        /// </summary>
        public static MainFrame MainFrame;

        /// <summary>
        /// Writable folder ending in a separator. It holds the undo snapshot files
        /// ("Undo" + AppKey + "_" + n), SelectedTwain.dat and the error log.
        /// </summary>
        public static string WorkPath = Path.GetTempPath();

        /// <summary>
        /// Unique per run, so two running copies never share undo snapshot files in WorkPath.
        /// </summary>
        public static string AppKey = Guid.NewGuid().ToString("N");

        /// <summary>
        /// The file named on the command line, or "" (never null). Shown opens it.
        /// </summary>
        public static string FileName = "";

        /// <summary>
        /// The table file named as the second argument, or "".
        /// </summary>
        public static string TableName = "";

        /// <summary>
        /// Set while the file given on the command line is being opened at start.
        /// </summary>
        public static bool IsProcessCommandLaunch;

        /// <summary>
        /// Set when the document is processed without the main window; the views then use
        /// itiDoc, fpSpread and fpSheetForFormula instead of the main window's page.
        /// </summary>
        public static bool IsProcessCommandLine;

        /// <summary>
        /// The document processed without the main window (see IsProcessCommandLine).
        /// </summary>
        public static Iti6Document itiDoc;

        /// <summary>
        /// The table and the formula sheet of the document processed without the main window.
        /// </summary>
        public static FarPoint.Win.Spread.FpSpread fpSpread;
        public static FarPoint.Win.Spread.SheetView fpSheetForFormula;

        /// <summary>
        /// Font names and their charsets, index-aligned; filled once by the first property sheet
        /// from GetEnumFontFamilies and shared by the later ones.
        /// </summary>
        public static List<string> m_listFontNames = new List<string>();
        public static List<byte> m_listCharset = new List<byte>();
        #endregion

        #region state shared by views and sheets
        public static bool IsPreviewObjectPanel;
        public static bool bNoIncreaseIndex;
        public static bool IsTempSpread;
        public static int IsTempSheetIndex = -1;
        public static bool DontRefresh;
        public static int m_nBeginRow;

        /// <summary>
        /// Print stretch, background resolution and print origin, as the last paint of the print
        /// frame measured them.
        /// </summary>
        public static float fStrechX = 1f;
        public static float fStrechY = 1f;
        public static float fSolutionX;
        public static float fSolutionY;
        public static float fCrdX;
        public static float fCrdY;
        #endregion

        #region screen and fonts
        /// <summary>
        /// Screen resolution in dots per inch: read from the first open form, or 96 on both axes
        /// while no form is open.
        /// </summary>
        public static PointF ScreenResolution
        {
            get
            {
                if (Application.OpenForms.Count < 1)
                    return new PointF(96, 96);
                using (Graphics gr = Application.OpenForms[0].CreateGraphics())
                {
                    return new PointF(gr.DpiX, gr.DpiY);
                }
            }
        }

        /// <summary>
        /// The forms are laid out in pixels for 96 DPI. On a screen with another resolution the
        /// point sizes of the control fonts are scaled by 96/DPI, so the text keeps the pixel size
        /// the layout was made for.
        /// </summary>
        public static void RescaleControlFont(Control c)
        {
            float fScale = 96f / ScreenResolution.Y;
            if (Math.Abs(fScale - 1f) < 0.01f)
                return;
            RescaleControlFont(c, fScale);
        }

        private static void RescaleControlFont(Control c, float fScale)
        {
            Font f = c.Font;
            c.Font = new Font(f.FontFamily, f.Size * fScale, f.Style, f.Unit, f.GdiCharSet, f.GdiVerticalFont);
            foreach (Control o in c.Controls)
            {
                RescaleControlFont(o, fScale);
            }
        }

        /// <summary>
        /// The installed font families, one "name:charset" line each, separated by CRLF. GDI+
        /// keeps no charset per family, so each is listed with DEFAULT_CHARSET (1).
        /// </summary>
        public static string GetEnumFontFamilies()
        {
            StringBuilder sb = new StringBuilder();
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                foreach (FontFamily family in fonts.Families)
                {
                    if (sb.Length > 0)
                        sb.Append("\r\n");
                    sb.Append(family.Name).Append(":1");
                }
            }
            return sb.ToString();
        }
        #endregion

        #region dialogs
        /// <summary>
        /// A small fixed dialog box built in code, centred on its owner, with no taskbar button.
        /// </summary>
        public static Form NewDialog(string strTitle, Size szClient)
        {
            Form dlg = new Form();
            dlg.Text = strTitle;
            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
            dlg.MinimizeBox = false;
            dlg.MaximizeBox = false;
            dlg.ShowInTaskbar = false;
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.ClientSize = szClient;
            return dlg;
        }
        #endregion

        #region numbers
        /// <summary>
        /// True when str is a number: optional sign, digits, and a decimal point and exponent only
        /// when bAllowDecimal is set.
        /// </summary>
        public static bool IsNumeric(string str, bool bAllowDecimal)
        {
            if (string.IsNullOrEmpty(str))
                return false;
            NumberStyles styles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign;
            if (bAllowDecimal)
                styles |= NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent;
            double d;
            return double.TryParse(str, styles, CultureInfo.InvariantCulture, out d);
        }
        #endregion

        #region log
        /// <summary>
        /// The error log in WorkPath that both writers append to.
        /// </summary>
        public static string LogFile
        {
            get { return WorkPath + "Evsavo.log"; }
        }

        public static void WriteBJYLogFile(string strMessage)
        {
            WriteLog("BJY", strMessage);
        }

        public static void WriteEVNETECLogFile(string strMessage)
        {
            WriteLog("EVNETEC", strMessage);
        }

        /// <summary>
        /// Appends one dated entry; a log that cannot be written is left alone, never thrown.
        /// </summary>
        private static void WriteLog(string strSource, string strMessage)
        {
            try
            {
                File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " [" + strSource + "] " + strMessage + Environment.NewLine, Encoding.UTF8);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
