using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Evsavo.Objects
{
    /// <summary>
    /// A text object. It keeps the text as entered (typed, taken from its table field, or the
    /// result of its formula) and shows it formatted: as a date when DateTimeFormat is set, as a
    /// number with the number settings when the text is numeric, else as it is. The whole text has
    /// one font. Linked to a table field (TableFieldIndex, 1-based) it takes the field's value of
    /// row TableRowIndex, with trimming, prefix and suffix, hidden characters and half/full width
    /// digits applied.
    /// </summary>
    [Serializable]
    public partial class ItiRect : ItiDrawObject
    {
        #region Fields
        private string m_strUserText = "";
        private string m_strText = "";
        /// <summary>The text as a plain number ("" when it is not one); the formula sheet takes it.</summary>
        public string m_strNumerical = "";
        /// <summary>Whether the text is numeric.</summary>
        public bool m_bIsNumber;

        public string fontName = "ＭＳ ゴシック";
        /// <summary>Font size in points.</summary>
        public float fontSize = 10.5f;
        public FontStyle fontStyle = FontStyle.Regular;
        public Color fontColor = Color.Black;

        private bool m_bFontAutoSize;
        private bool m_bNoWrap;
        public bool DefaultFontSizeAutoLimit;
        public int DefaultFontSizeMin;
        public int DefaultFontSizeMax;
        public bool Vertical;
        public ItiTextAlignment AlignTextHorizon = ItiTextAlignment.left;
        public ItiTextAlignment AlignTextVertical = ItiTextAlignment.left;
        /// <summary>Extra space between lines, in document units.</summary>
        public float LineSpace;
        /// <summary>Extra space between characters, in document units.</summary>
        public float CharDistance;
        /// <summary>Margins in document units: X left, Y top, Width right, Height bottom.</summary>
        private RectangleF m_rtMargin = RectangleF.Empty;
        public bool IsFixCharNum;
        public int NumPerRows = 1;
        public int NumOfRows = 1;
        /// <summary>Japanese line breaking: no line starts with closing marks or ends with opening ones.</summary>
        public bool TypographyUseState;

        public bool Trim;
        public CONVERT_HALF2FULL NumericConvertState = CONVERT_HALF2FULL.NONE;
        public bool UsePreSuffix;
        public string PrefixText = "";
        public string SuffixText = "";
        public bool UseHideChar;
        /// <summary>The characters left out of a linked value while UseHideChar is set.</summary>
        public string HideText = "";

        public bool m_bUseComma;
        public ItiCurrencySign m_enumCurrencyIdx = ItiCurrencySign.None;
        public ItiNumPoint m_enumNumPoint = ItiNumPoint.Auto;
        public ItiRoundMethod m_enumRound = ItiRoundMethod.Round;
        public bool m_bHideZero;

        private string m_strDateTimeFormat = "";
        private string m_strDateTimeFormatStyle = "";
        public string DefaultDateFormat = "";
        private bool m_bDefaultDateFormatState;
        private int m_nDefaultShiftDateTime;
        private bool m_bDefaultShiftDateTimeState;
        /// <summary>While set, the date settings are only stored (a format being copied).</summary>
        [NonSerialized] public bool CopyFormat;

        private string m_strFormula = "";
        /// <summary>The formula as the user typed it.</summary>
        public string FormulaText = "";

        private int m_nTableFieldIndex = -1;
        private int m_nTableRowIndex;
        /// <summary>Linked to a row past the end of the table: nothing to show.</summary>
        public bool NoLinkData;
        /// <summary>The name a formula uses for a text inside a table ("" for none).</summary>
        public string m_TableCellLabel = "";
        public bool IsInLabelTable;

        public bool m_bNoBackInPrint;
        /// <summary>Set once the text has been picked, so a further click opens the editor.</summary>
        public bool m_bInputTextStatus;
        public bool m_bIsPreviewRect;

        /// <summary>One size for all auto-sized cells of a table link (0: fit on its own).</summary>
        [NonSerialized] internal float m_fSharedFontSize;
        [NonSerialized] private string m_strFitKey;
        [NonSerialized] private float m_fFitSize;
        #endregion

        #region Static
        /// <summary>
        /// The date formats offered, in the order of the sheet's combo. "gg" is the Japanese era,
        /// "ee" its year in two digits and "eeee" without padding.
        /// </summary>
        public static readonly List<string> ListDateTimeFormat = new List<string>
        {
            "yyyy/MM/dd",
            "yyyy/M/d",
            "yy/MM/dd",
            "yyyy年M月d日",
            "yyyy年MM月dd日",
            "ggee年M月d日",
            "ggeeee年M月d日",
            "ee.MM.dd",
            "yyyy年M月d日(ddd)",
            "M月d日",
            "MM/dd",
            "yyyy年M月",
            "yyyy",
            "ee",
            "MM",
            "dd",
            "ddd",
        };

        /// <summary>
        /// Today's Japanese era and its year in two digits ("令和08"), which the sheet's date list
        /// shows for "eeee" (and its last two letters for "ee") in its samples.
        /// </summary>
        public static string SpecialYear
        {
            get { return FormatDate(DateTime.Now, "ggee"); }
        }

        /// <summary>Sizes Ctrl+Shift+&lt; and &gt; step through.</summary>
        private static readonly float[] s_fStandardSizes = { 6, 7, 8, 9, 10, 10.5f, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
        #endregion

        public ItiRect(ItiDocument itiDoc)
            : base(itiDoc)
        {
            ItiRegistry reg = ItiRegistry.AutoValue;
            fontName = reg.FontName;
            fontSize = reg.FontSize > 0 ? reg.FontSize : 10.5f;
            fontStyle = reg.FontStyle;
            fontColor = reg.FontColor;
            m_bFontAutoSize = reg.FontAutoSize;
            DefaultFontSizeAutoLimit = reg.DefaultFontSizeUseState;
            DefaultFontSizeMin = reg.DefaultFontSizeMin;
            DefaultFontSizeMax = reg.DefaultFontSizeMax;
            Vertical = reg.StringVertical;
            AlignTextHorizon = (ItiTextAlignment)reg.AlignTextHorizon;
            AlignTextVertical = (ItiTextAlignment)reg.AlignTextVertical;
            m_bNoWrap = reg.NoWrap;
            m_bNoBackInPrint = reg.NoBackInPrint;
            IsPrinted = reg.IsPrinted;
            LineSpace = reg.LineSpace;
            CharDistance = reg.CharDistance;
            m_nTransparent = (short)Math.Max(0, Math.Min(100, reg.DecimalTransparent));
            m_bUseComma = reg.Use1000;
            m_enumCurrencyIdx = reg.CheckCurrency ? (ItiCurrencySign)reg.Currency : ItiCurrencySign.None;
            m_bHideZero = reg.HideZero;
            m_enumNumPoint = (ItiNumPoint)reg.DecimalPoint;
            m_enumRound = (ItiRoundMethod)reg.DecimalRound;
        }

        [OnDeserialized]
        private void OnRectDeserialized(StreamingContext context)
        {
            if (m_strUserText == null) m_strUserText = "";
            if (m_strText == null) m_strText = "";
            if (m_strNumerical == null) m_strNumerical = "";
            if (PrefixText == null) PrefixText = "";
            if (SuffixText == null) SuffixText = "";
            if (HideText == null) HideText = "";
            if (m_strFormula == null) m_strFormula = "";
            if (FormulaText == null) FormulaText = "";
            if (m_TableCellLabel == null) m_TableCellLabel = "";
        }

        #region Properties
        /// <summary>The text as shown.</summary>
        public string Text
        {
            get { return m_strText; }
            set { SetUserText(value); }
        }

        /// <summary>The text as entered, before formatting (what the editor shows).</summary>
        public string UserText
        {
            get { return m_strUserText; }
        }

        /// <summary>
        /// The text with its font, as RTF. Setting RTF takes its text and the font of its first
        /// run; setting plain text keeps the font. The text set is formatted like typed text.
        /// </summary>
        public string TextFormat
        {
            get { return MakingFormatText(m_strUserText, fontSize, fontStyle, fontName, fontColor); }
            set
            {
                string strValue = value ?? "";
                if (IsRtf(strValue))
                {
                    RtfRun run = ParseRtf(strValue);
                    if (run.FontName != null) fontName = run.FontName;
                    if (run.Size > 0) fontSize = run.Size;
                    fontStyle = run.Style;
                    if (run.HasColor) fontColor = run.Color;
                    strValue = run.Text;
                }
                SetUserText(strValue);
            }
        }

        public ItiRectTextMode TextMode
        {
            get
            {
                if (!string.IsNullOrEmpty(m_strFormula))
                    return ItiRectTextMode.Formula;
                if (!string.IsNullOrEmpty(m_strDateTimeFormat))
                    return ItiRectTextMode.Date;
                return ItiRectTextMode.Normal;
            }
        }

        /// <summary>The formula on the formula sheet ("" for none); a text with one is a formula text.</summary>
        public string Formula
        {
            get { return m_strFormula; }
            set { m_strFormula = value ?? ""; }
        }

        /// <summary>Fits the font size to the box (between the limits when DefaultFontSizeAutoLimit).</summary>
        public bool FontAutoSize
        {
            get { return m_bFontAutoSize; }
            set { m_bFontAutoSize = value; }
        }

        /// <summary>Lines break only at line ends. Auto size keeps wrapping, so this is not turned on while it is on.</summary>
        public bool NoWrap
        {
            get { return m_bNoWrap; }
            set
            {
                if (!m_bFontAutoSize || !value)
                    m_bNoWrap = value;
            }
        }

        public string DateTimeFormat
        {
            get { return m_strDateTimeFormat; }
            set { m_strDateTimeFormat = value ?? ""; ReformatUnlessCopying(); }
        }

        /// <summary>The user's own date format, used while DefaultDateFormatState is set.</summary>
        public string DateTimeFormatStyle
        {
            get { return m_strDateTimeFormatStyle; }
            set { m_strDateTimeFormatStyle = value ?? ""; ReformatUnlessCopying(); }
        }

        public bool DefaultDateFormatState
        {
            get { return m_bDefaultDateFormatState; }
            set { m_bDefaultDateFormatState = value; ReformatUnlessCopying(); }
        }

        /// <summary>Days added to a date (negative to go back), while DefaultShiftDateTimeState is set.</summary>
        public int DefaultShiftDateTime
        {
            get { return m_nDefaultShiftDateTime; }
            set { m_nDefaultShiftDateTime = Math.Max(-10000, Math.Min(10000, value)); ReformatUnlessCopying(); }
        }

        public bool DefaultShiftDateTimeState
        {
            get { return m_bDefaultShiftDateTimeState; }
            set { m_bDefaultShiftDateTimeState = value; ReformatUnlessCopying(); }
        }

        /// <summary>The table field (1-based) the text shows, -1 for none; setting it takes the value.</summary>
        public int TableFieldIndex
        {
            get { return m_nTableFieldIndex; }
            set
            {
                m_nTableFieldIndex = value;
                if (value > 0)
                    LoadFromTable();
            }
        }

        /// <summary>The table row the linked text shows; setting it takes the value.</summary>
        public int TableRowIndex
        {
            get { return m_nTableRowIndex; }
            set
            {
                m_nTableRowIndex = value;
                if (m_nTableFieldIndex > 0)
                    LoadFromTable();
            }
        }

        /// <summary>
        /// Whether the auto-sized font sits at the lower limit: the text does not fit even there,
        /// so a narrower range keeps the lower limit.
        /// </summary>
        public bool GetRangeState
        {
            get
            {
                if (!m_bFontAutoSize)
                    return false;
                float fMin = DefaultFontSizeAutoLimit && DefaultFontSizeMin > 0 ? DefaultFontSizeMin : 1f;
                return GetDrawFontSize() <= fMin;
            }
        }

        public override bool CanRotate
        {
            get { return true; }
        }

        public override Type GetPropertyType()
        {
            return typeof(Evsavo.PropSheet.ItiPrpRect);
        }
        #endregion

        #region Font
        public float GetFirstFontSize() { return fontSize; }
        public FontStyle GetFirstFontStyle() { return fontStyle; }
        public string GetFirstFontName() { return fontName; }
        public Color GetFirstFontColor() { return fontColor; }

        /// <summary>Gives the whole text this font.</summary>
        public void UpdateUserText(float fSize, FontStyle style, string strName, Color color)
        {
            if (fSize > 0)
                fontSize = fSize;
            fontStyle = style;
            if (!string.IsNullOrEmpty(strName))
                fontName = strName;
            fontColor = color;
            Reformat();
        }

        public void SetFontStyle(FontStyle style, bool bOn)
        {
            if (bOn)
                fontStyle |= style;
            else
                fontStyle &= ~style;
        }

        /// <summary>
        /// Font flags for the sheet: 0 name, 1 size, 2 colour (1: one value), 3 bold, 4 italic,
        /// 5 underline, 6 strikeout (1 set, 0 not), 7 direction (1 vertical).
        /// </summary>
        public int[] IsSameFontFormat()
        {
            return new int[] { 1, 1, 1,
                (fontStyle & FontStyle.Bold) != 0 ? 1 : 0,
                (fontStyle & FontStyle.Italic) != 0 ? 1 : 0,
                (fontStyle & FontStyle.Underline) != 0 ? 1 : 0,
                (fontStyle & FontStyle.Strikeout) != 0 ? 1 : 0,
                Vertical ? 1 : 0 };
        }

        /// <summary>A step up: by fStep points, or to the next standard size.</summary>
        public void IncreaseFontSize(float fStep = 0f)
        {
            if (fStep > 0)
            {
                fontSize = Math.Min(999f, fontSize + fStep);
            }
            else
            {
                foreach (float f in s_fStandardSizes)
                {
                    if (f > fontSize)
                    {
                        fontSize = f;
                        break;
                    }
                }
            }
            ItiRegistry.AutoValue.FontSize = fontSize;
        }

        /// <summary>A step down: by fStep points, or to the previous standard size.</summary>
        public void DecreaseFontSize(float fStep = 0f)
        {
            if (fStep > 0)
            {
                fontSize = Math.Max(1f, fontSize - fStep);
            }
            else
            {
                for (int i = s_fStandardSizes.Length - 1; i >= 0; i--)
                {
                    if (s_fStandardSizes[i] < fontSize)
                    {
                        fontSize = s_fStandardSizes[i];
                        break;
                    }
                }
            }
            ItiRegistry.AutoValue.FontSize = fontSize;
        }

        public RectangleF GetMargin()
        {
            return m_rtMargin;
        }

        public void SetMargin(RectangleF rtMargin)
        {
            m_rtMargin = new RectangleF(Math.Max(0, rtMargin.X), Math.Max(0, rtMargin.Y), Math.Max(0, rtMargin.Width), Math.Max(0, rtMargin.Height));
        }

        /// <summary>
        /// Points of the in-place editor's font per point of this text: the editor shows the text
        /// at the size it has in the view.
        /// </summary>
        public float GetEditorFontScale()
        {
            float fUnitsPerPoint = ItiDocument.DisplaySystemPixelUnit ? ImageDpiX / 72f : 1f;
            return ScreenScale * fUnitsPerPoint * 72f / ItiApp.ScreenResolution.Y;
        }

        /// <summary>The object's region in the view's pixels (not turned), where the editor goes.</summary>
        public Rectangle GetScreenRectangle()
        {
            RectangleF rt = NormalRegion;
            PointF p1 = DocToScreen(rt.Location);
            PointF p2 = DocToScreen(new PointF(rt.Right, rt.Bottom));
            return Rectangle.Round(RectangleF.FromLTRB(p1.X, p1.Y, p2.X, p2.Y));
        }
        #endregion

        #region Text
        private void SetUserText(string strText)
        {
            m_strUserText = strText ?? "";
            Reformat();
        }

        private void ReformatUnlessCopying()
        {
            if (!CopyFormat)
                Reformat();
        }

        /// <summary>
        /// Takes the linked field's value again (when linked) and formats the text anew.
        /// </summary>
        public void Refresh()
        {
            if (m_nTableFieldIndex > 0)
                LoadFromTable();
            else
                Reformat();
        }

        /// <summary>
        /// The value of the linked field in row TableRowIndex, with the link settings applied.
        /// A row past the end of the table leaves the text empty and sets NoLinkData.
        /// </summary>
        private void LoadFromTable()
        {
            FarPoint.Win.Spread.SheetView sheet = null;
            try
            {
                if (m_pDocument != null && m_pDocument.m_itiTable != null)
                    sheet = m_pDocument.m_itiTable.m_sheet;
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
            if (sheet == null)
            {
                Reformat();
                return;
            }
            if (m_nTableRowIndex < 0 || m_nTableRowIndex >= sheet.RowCount)
            {
                NoLinkData = true;
                SetUserText("");
                return;
            }
            NoLinkData = false;
            string val = "";
            if (m_nTableFieldIndex < sheet.ColumnCount)
                val = Convert.ToString(sheet.GetValue(m_nTableRowIndex, m_nTableFieldIndex)) ?? "";
            SetUserText(ApplyLinkRules(val, IsTableCellNum(m_nTableRowIndex)));
        }

        /// <summary>
        /// The link settings on a table value: trimming, hidden characters, prefix and suffix
        /// (numbers get them when formatted) and half/full width digits.
        /// </summary>
        public string ApplyLinkRules(string val, bool bIsNumber)
        {
            if (val == null)
                val = "";
            if (Trim)
                val = val.Trim();
            if (UseHideChar && !string.IsNullOrEmpty(HideText))
            {
                foreach (char c in HideText)
                    val = val.Replace(c.ToString(), "");
            }
            if (UsePreSuffix && !bIsNumber)
                val = PrefixText + val + SuffixText;
            if (NumericConvertState != CONVERT_HALF2FULL.NONE)
                val = ConvertNumberToHalfOrFull(val, NumericConvertState == CONVERT_HALF2FULL.FULL);
            return val;
        }

        /// <summary>Whether the linked field of table row nRow holds a number.</summary>
        public bool IsTableCellNum(int nRow)
        {
            try
            {
                FarPoint.Win.Spread.SheetView sheet = m_pDocument != null && m_pDocument.m_itiTable != null ? m_pDocument.m_itiTable.m_sheet : null;
                if (sheet == null || nRow < 0 || nRow >= sheet.RowCount || m_nTableFieldIndex < 0 || m_nTableFieldIndex >= sheet.ColumnCount)
                    return false;
                string val = Convert.ToString(sheet.GetValue(nRow, m_nTableFieldIndex));
                return IsNumberText(val);
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
                return false;
            }
        }

        /// <summary>The text as entered, formatted as the settings say.</summary>
        private void Reformat()
        {
            string strRaw = m_strUserText ?? "";
            DateTime dt;
            if (!string.IsNullOrEmpty(m_strDateTimeFormat) && strRaw.Trim() != "" && TryParseDate(strRaw.Trim(), out dt))
            {
                if (m_bDefaultShiftDateTimeState && m_nDefaultShiftDateTime != 0)
                {
                    try { dt = dt.AddDays(m_nDefaultShiftDateTime); }
                    catch (ArgumentOutOfRangeException) { }
                }
                string strFormat = (m_bDefaultDateFormatState && m_strDateTimeFormatStyle != "") ? m_strDateTimeFormatStyle : m_strDateTimeFormat;
                m_strText = FormatDate(dt, strFormat);
                m_strNumerical = "";
                m_bIsNumber = false;
                return;
            }
            string strNumber = strRaw;
            if (RemoveFormatNumber(ref strNumber, true))
            {
                m_strNumerical = strNumber;
                m_bIsNumber = true;
                m_strText = FormatNumber(strNumber, strRaw);
                return;
            }
            m_strNumerical = "";
            m_bIsNumber = false;
            m_strText = strRaw;
        }

        /// <summary>
        /// Shows m_strNumerical with the number settings (a value ending in "@@@" is text and
        /// shown without the mark) and gives back the text's TextFormat; "" when m_strNumerical
        /// is not a number. An empty m_strNumerical only formats the present text anew.
        /// </summary>
        public string MakeFormatNumber()
        {
            string s = m_strNumerical ?? "";
            if (s == "")
            {
                Reformat();
                return TextFormat;
            }
            if (s.EndsWith("@@@"))
            {
                m_strUserText = s.Substring(0, s.Length - 3);
                m_strText = m_strUserText;
                m_strNumerical = "";
                m_bIsNumber = false;
                return TextFormat;
            }
            string strNumber = s;
            if (!RemoveFormatNumber(ref strNumber, true))
                return "";
            m_strUserText = strNumber;
            m_strNumerical = strNumber;
            m_bIsNumber = true;
            m_strText = FormatNumber(strNumber);
            return TextFormat;
        }

        /// <summary>A plain number as shown: places, rounding, comma, currency, zero, prefix and suffix, width.</summary>
        private string FormatNumber(string strNumber)
        {
            return FormatNumber(strNumber, strNumber);
        }

        /// <summary>
        /// A number as shown; with no number setting in use (no places, comma, currency or hidden
        /// zero) it keeps the text as written (strRaw), so "007" stays "007".
        /// </summary>
        private string FormatNumber(string strNumber, string strRaw)
        {
            bool bFormat = m_bUseComma || m_enumCurrencyIdx != ItiCurrencySign.None || m_enumNumPoint != ItiNumPoint.Auto || m_bHideZero;
            string s = bFormat ? FormatNumberValue(strNumber, m_enumNumPoint, m_enumRound, m_bUseComma, m_enumCurrencyIdx, m_bHideZero) : strRaw;
            if (s != "" && UsePreSuffix)
                s = PrefixText + s + SuffixText;
            if (NumericConvertState != CONVERT_HALF2FULL.NONE)
                s = ConvertNumberToHalfOrFull(s, NumericConvertState == CONVERT_HALF2FULL.FULL);
            return s;
        }

        /// <summary>The TextFormat of val in this text's font.</summary>
        public string UnifiedTextFormat(string val)
        {
            return MakingFormatText(val, fontSize, fontStyle, fontName, fontColor);
        }
        #endregion

        #region Draw
        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            if (bprint && !IsPrinted)
                return;
            GraphicsContainer gc = BeginObjectDraw(graphics, bprint);
            try
            {
                RectangleF rt = NormalRegion;
                if (!bprint)
                {
                    if (m_nTransparent < 100)
                    {
                        // As the label table's cells: transparency 0 to 100 gives alpha 90 to 0,
                        // so the form under the text stays visible.
                        int alpha = (100 - m_nTransparent) * 90 / 100;
                        using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, Color.White)))
                            graphics.FillRectangle(brush, rt);
                    }
                    // The field frame is only a guide on the screen.
                    using (Pen pen = new Pen(NoLinkData ? Color.Red : Color.FromArgb(160, 160, 160), 0f))
                    {
                        pen.DashStyle = DashStyle.Dot;
                        graphics.DrawRectangle(pen, rt.X, rt.Y, rt.Width, rt.Height);
                    }
                    ItiDocument doc = Document;
                    if (doc != null && doc.m_bShowField && !string.IsNullOrEmpty(Name))
                    {
                        using (Font f = CreateDrawFont(7f, FontStyle.Regular, "MS UI Gothic"))
                        using (SolidBrush b = new SolidBrush(Color.FromArgb(0, 96, 192)))
                            graphics.DrawString(Name, f, b, rt.Left, rt.Top);
                    }
                }
                else if (m_bNoBackInPrint)
                {
                    graphics.FillRectangle(Brushes.White, rt);
                }
                if (!string.IsNullOrEmpty(m_strText))
                    DrawText(graphics, rt);
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
            finally
            {
                graphics.EndContainer(gc);
            }
        }

        public override RectangleF Region
        {
            get { return base.Region; }
            set
            {
                base.Region = value;
                m_strFitKey = null;
            }
        }
        #endregion
    }
}
