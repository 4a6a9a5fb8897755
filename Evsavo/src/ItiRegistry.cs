/*
 * Keeps two instances of one settings class. Each is read from and written to its own registry
 * subkey by reflection over every public instance property, stored under the property's name.
 * Every property starts with a working default from its initializer, so Read overwrites only what
 * the registry holds and can convert. Load then repairs the window bounds and the splitter
 * distance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Evsavo
{
    /// <summary>
    /// The program's settings, kept in the registry under HKCU\Software\Evsavo. AutoValue holds
    /// what the program remembers by itself (window, tool bars, the last styles used ...); Default
    /// holds the defaults the user sets. Every property has a working value before Load, and
    /// Load keeps it for anything the registry lacks or cannot convert.
    /// </summary>
    internal partial class ItiRegistry
    {
        private const string REGISTRY_KEY = "Software\\Evsavo";

        /// <summary>
        /// Created by the static initializer, so both instances exist with their defaults before
        /// Load runs.
        /// </summary>
        private static readonly ItiRegistry m_autoValue = new ItiRegistry();
        private static readonly ItiRegistry m_default = new ItiRegistry();

        public static ItiRegistry AutoValue
        {
            get { return m_autoValue; }
        }

        public static ItiRegistry Default
        {
            get { return m_default; }
        }

        #region window
        public FormWindowState WindowState { get; set; } = FormWindowState.Normal;
        /// <summary>
        /// Computed from the primary screen when each instance is created.
        /// </summary>
        public Rectangle WindowsSize { get; set; } = DefaultWindowBounds();
        public int SplitterDistance { get; set; } = 400;
        public bool ShowAtTop { get; set; }
        public bool IsMainTBar { get; set; } = true;
        public bool IsEditTBar { get; set; } = true;
        public bool IsObjectTBar { get; set; } = true;
        public bool IsCreateShapeTBar { get; set; } = true;
        public bool IsArrangeTBar { get; set; } = true;
        public bool IsControlTBar { get; set; } = true;
        public bool IsStatusBar { get; set; } = true;
        public int ObjectListDialogShowed { get; set; } = 1;
        public int FixSubDialogShowed { get; set; } = 1;
        #endregion

        #region start and files
        /// <summary>
        /// Recently used files, newest last.
        /// </summary>
        public List<string> RecentFileList { get; set; } = new List<string>();
        public string PreviousTablePath { get; set; } = "";
        public bool ShowStartUpDialog { get; set; } = true;
        public bool ShowTutorialAtStart { get; set; }
        #endregion

        #region editing
        public bool CreateObjTopOrder { get; set; } = true;
        public bool ShowPropertyPanel { get; set; } = true;
        public bool InputTextStatus { get; set; }
        public bool ShowPaperScale { get; set; }
        public SizeF LastObjectSize { get; set; } = new SizeF(100f, 25f);
        #endregion

        #region text objects
        public string FontName { get; set; } = "ＭＳ ゴシック";
        public float FontSize { get; set; } = 10.5f;
        public FontStyle FontStyle { get; set; } = FontStyle.Regular;
        public Color FontColor { get; set; } = Color.Black;
        public bool FontAutoSize { get; set; }
        /// <summary>
        /// The default font-size limits: one value read through Default and written through
        /// AutoValue (the text sheet), so both sets share it.
        /// </summary>
        public bool DefaultFontSizeUseState { get { return s_bDefaultFontSizeUseState; } set { s_bDefaultFontSizeUseState = value; } }
        public int DefaultFontSizeMin { get { return s_nDefaultFontSizeMin; } set { s_nDefaultFontSizeMin = value; } }
        public int DefaultFontSizeMax { get { return s_nDefaultFontSizeMax; } set { s_nDefaultFontSizeMax = value; } }
        /// <summary>
        /// Static, so an assignment through either instance is seen through the other.
        /// </summary>
        private static bool s_bDefaultFontSizeUseState;
        private static int s_nDefaultFontSizeMin = 6;
        private static int s_nDefaultFontSizeMax = 72;
        public bool StringVertical { get; set; }
        public int AlignTextHorizon { get; set; }
        public int AlignTextVertical { get; set; }
        public bool NoWrap { get; set; }
        public bool NoBackInPrint { get; set; }
        public bool IsPrinted { get; set; } = true;
        public float LineSpace { get; set; }
        public float CharDistance { get; set; }
        public int DecimalTransparent { get; set; }
        public bool Use1000 { get; set; }
        public bool CheckCurrency { get; set; }
        public bool HideZero { get; set; }
        /// <summary>Decimal places of new text objects, as ItiNumPoint (4: as many as the number has).</summary>
        public int DecimalPoint { get; set; } = 4;
        public int DecimalRound { get; set; }
        public int Currency { get; set; }
        #endregion

        #region shape objects
        public int ItiShapeNType { get; set; }
        public int ItiShapeNumOfBorn { get; set; } = 5;
        public int ItiShapeRoundedSize { get; set; } = 10;
        public float ItiShapeAngle { get; set; }
        public bool ItiShapeIsEdged { get; set; } = true;
        public Color ItiShapePenColor { get; set; } = Color.Black;
        public float ItiShapeFPenWidth { get; set; } = 1f;
        public bool ItiShapeIsDashLine { get; set; }
        public float ItiShapeFDash1 { get; set; } = 4f;
        public float ItiShapeFDash2 { get; set; } = 2f;
        public bool ItiShapeIsFilled { get; set; }
        public Color ItiShapeBrushColor { get; set; } = Color.White;
        public int ItiShapeNFillPattern { get; set; }
        public int ItiShapeLineStyleBegin { get; set; }
        public int ItiShapeLineStyleEnd { get; set; }
        public float ItiShapeSizeBeginPt { get; set; } = 5f;
        public float ItiShapeSizeEndPt { get; set; } = 5f;
        #endregion

        #region load and save
        /// <summary>
        /// Reads both sets from the registry. Values that are missing or unreadable keep their
        /// defaults; bounds that no longer lie on a screen and a splitter distance below 1 are
        /// reset.
        /// </summary>
        public static void Load()
        {
            // The order matters for the static-backed font-size limits: when both sections hold
            // them, Default is read last and its values remain.
            m_autoValue.Read("AutoValue");
            m_default.Read("Default");

            // A width below 200, a height below 150, or bounds that miss the working area of the
            // nearest screen fall back to the default. For example, bounds at x 3000 are reset
            // when that screen's working area ends at 1920.
            if (m_autoValue.WindowsSize.Width < 200 || m_autoValue.WindowsSize.Height < 150
                || !Screen.FromRectangle(m_autoValue.WindowsSize).WorkingArea.IntersectsWith(m_autoValue.WindowsSize))
            {
                m_autoValue.WindowsSize = DefaultWindowBounds();
            }
            // A distance of 0 or less is replaced by 400, the initial value.
            if (m_autoValue.SplitterDistance < 1)
            {
                m_autoValue.SplitterDistance = 400;
            }
        }

        /// <summary>
        /// Writes both sets to the registry; a registry that cannot be written is logged.
        /// </summary>
        public static void Save()
        {
            // Writes every property of both sets each time, including defaults that never changed.
            m_autoValue.Write("AutoValue");
            m_default.Write("Default");
        }

        private void Read(string strSection)
        {
            try
            {
                // A missing subkey leaves every property at its current value.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REGISTRY_KEY + "\\" + strSection))
                {
                    if (key == null)
                        return;
                    // Includes the static-backed properties; a property whose name has no value in
                    // the key is skipped.
                    foreach (PropertyInfo pi in typeof(ItiRegistry).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        object value = key.GetValue(pi.Name);
                        if (value == null)
                            continue;
                        try
                        {
                            // Lists are stored as REG_MULTI_SZ, which the registry returns as a
                            // string array; a value of another kind leaves the list unchanged.
                            if (pi.PropertyType == typeof(List<string>))
                            {
                                string[] list = value as string[];
                                if (list != null)
                                    pi.SetValue(this, new List<string>(list), null);
                            }
                            else
                            {
                                // Every other type goes through its TypeConverter with the
                                // invariant culture, the same one Write uses, so the saved text
                                // reads back whatever the machine's culture is.
                                TypeConverter converter = TypeDescriptor.GetConverter(pi.PropertyType);
                                pi.SetValue(this, converter.ConvertFromInvariantString(value.ToString()), null);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A value that fails to convert is logged, and only that property
                            // keeps its earlier value; the loop goes on.
                            ItiApp.WriteEVNETECLogFile("registry " + strSection + "\\" + pi.Name + ": " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged, and properties set before it keep their new values.
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
        }

        private void Write(string strSection)
        {
            try
            {
                // CreateSubKey opens the key, creating it and its parents when they are missing.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REGISTRY_KEY + "\\" + strSection))
                {
                    foreach (PropertyInfo pi in typeof(ItiRegistry).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        object value = pi.GetValue(this, null);
                        if (value is List<string>)
                        {
                            // An empty list is written as an empty multi-string.
                            key.SetValue(pi.Name, ((List<string>)value).ToArray(), RegistryValueKind.MultiString);
                        }
                        else
                        {
                            // The ?? "" makes SetValue get a string even where the converter gives
                            // null.
                            key.SetValue(pi.Name, TypeDescriptor.GetConverter(pi.PropertyType).ConvertToInvariantString(value) ?? "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops writing at that property; the properties before it are already
                // in the registry.
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// 1024 x 720, or the working area if it is smaller, centred on the primary screen.
        /// </summary>
        private static Rectangle DefaultWindowBounds()
        {
            // Fallback area when the screen cannot be queried, which gives bounds 0, 0, 1024, 720.
            Rectangle area = new Rectangle(0, 0, 1024, 720);
            try
            {
                area = Screen.PrimaryScreen.WorkingArea;
            }
            catch (Exception)
            {
            }
            Size size = new Size(Math.Min(1024, area.Width), Math.Min(720, area.Height));
            // Centres the size in the area: a 1366 x 728 working area at the origin gives 1024 x
            // 720 at x 171, y 4.
            return new Rectangle(area.Left + (area.Width - size.Width) / 2, area.Top + (area.Height - size.Height) / 2, size.Width, size.Height);
        }
        #endregion
    }
}
