/*
 * Turns typed text to numbers and dates and back to display text, and builds and reads the
 * one-font RTF that text objects store. RemoveFormatNumber and IsNumberText strip number
 * formatting. FormatNumberValue adds it back following the number settings, with RoundDecimal
 * doing the rounding. TryParseDate and FormatDate handle Western and Japanese era dates, with
 * full-width digits accepted. MakingFormatText writes RTF, and ParseRtf reads back the text and
 * the font of its first run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace Evsavo.Objects
{
    /// <summary>
    /// The formatting rules of text objects: numbers, dates, half and full width digits, and the
    /// RTF form of a text with its font (TextFormat).
    /// </summary>
    public partial class ItiRect
    {
        #region Numbers
        /// <summary>
        /// Order matters: FormatNumberValue uses the ItiCurrencySign value as an index into this
        /// string.
        /// </summary>
        private const string CURRENCY_SIGNS = "¥$£€";
        private const string FULL_DIGITS = "０１２３４５６７８９";

        /// <summary>
        /// Strips the number formatting from str (currency signs, thousands commas, spaces, full
        /// width digits) when bIsNumber is set and the rest is a number; str is changed only then.
        /// </summary>
        public static bool RemoveFormatNumber(ref string str, bool bIsNumber)
        {
            if (!bIsNumber || str == null)
                return false;
            StringBuilder sb = new StringBuilder();
            foreach (char c0 in str)
            {
                // Full-width digits and signs are folded first. For example, "￥１，２３４" becomes
                // "¥1,234", then the sign and comma are dropped to leave "1234".
                char c = ToHalfWidth(c0);
                if (c == ',' || c == ' ' || c == '\u3000' || c == '￥' || CURRENCY_SIGNS.IndexOf(c) >= 0)
                    continue;
                sb.Append(c);
            }
            string s = sb.ToString();
            decimal m;
            double d;
            // Input made only of signs, commas or spaces is not a number.
            if (s.Length == 0)
                return false;
            // Decimal is tried first for exactness. Double catches exponents such as "1e5" and
            // values too big for decimal, but NaN and infinity are refused.
            if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out m))
            {
                str = s;
                return true;
            }
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && !double.IsNaN(d) && !double.IsInfinity(d))
            {
                str = s;
                return true;
            }
            return false;
        }

        /// <summary>Whether the text is a number once its number formatting is removed.</summary>
        public static bool IsNumberText(string str)
        {
            string s = str;
            return RemoveFormatNumber(ref s, true);
        }

        private static char ToHalfWidth(char c)
        {
            if (c >= '０' && c <= '９') return (char)('0' + (c - '０'));
            switch (c)
            {
                case '．': return '.';
                case '，': return ',';
                case '－': return '-';
                case '−': return '-';
                case '＋': return '+';
                case '￥': return '¥';
                case '＄': return '$';
                default: return c;
            }
        }

        /// <summary>Turns the digits (and . , - +) of str to full width (bToFull) or to half width.</summary>
        public static string ConvertNumberToHalfOrFull(string str, bool bToFull)
        {
            // Null gives "", and "" stays "".
            if (string.IsNullOrEmpty(str))
                return str ?? "";
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                if (bToFull)
                {
                    if (c >= '0' && c <= '9') sb.Append(FULL_DIGITS[c - '0']);
                    else if (c == '.') sb.Append('．');
                    else if (c == ',') sb.Append('，');
                    else if (c == '-') sb.Append('－');
                    else if (c == '+') sb.Append('＋');
                    else sb.Append(c);
                }
                else
                {
                    char h = ToHalfWidth(c);
                    // A full-width yen sign is kept as it is when converting to half width, while
                    // the other full-width characters are folded. So "１２．５" gives "12.5", and
                    // "12.5" to full width gives "１２．５".
                    sb.Append(h == '¥' && c == '￥' ? c : h);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// A plain number (as RemoveFormatNumber leaves it) shown with the number settings: places
        /// (Auto keeps the value's own), rounding, thousands commas, a currency sign after the
        /// minus, and "" for zero when bHideZero.
        /// </summary>
        public static string FormatNumberValue(string strNumber, ItiNumPoint numPoint, ItiRoundMethod round, bool bComma, ItiCurrencySign currency, bool bHideZero)
        {
            decimal m;
            string strDigits;
            bool bNegative;
            bool bZero;
            // Auto (-1) keeps the value's own places.
            int nPlaces = numPoint == ItiNumPoint.Auto ? -1 : (int)numPoint;
            // Number allows a sign and a decimal point. Float also allows an exponent, so "1.5E3"
            // still goes the exact decimal way.
            if (decimal.TryParse(strNumber, NumberStyles.Number, CultureInfo.InvariantCulture, out m)
                || decimal.TryParse(strNumber, NumberStyles.Float, CultureInfo.InvariantCulture, out m))
            {
                if (nPlaces >= 0)
                    m = RoundDecimal(m, nPlaces, round);
                bZero = m == 0;
                bNegative = m < 0;
                decimal a = Math.Abs(m);
                strDigits = nPlaces >= 0 ? a.ToString("F" + nPlaces, CultureInfo.InvariantCulture) : a.ToString(CultureInfo.InvariantCulture);
                // Decimal keeps trailing zeros, so under Auto "1.500" would print as is. The trim
                // makes it "1.5", and "2.0" becomes "2".
                if (nPlaces < 0 && strDigits.Contains("."))
                    strDigits = strDigits.TrimEnd('0').TrimEnd('.');
            }
            else
            {
                double d;
                // Text that is not a number comes back unchanged.
                if (!double.TryParse(strNumber, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    return strNumber;
                if (nPlaces >= 0)
                {
                    double f = Math.Pow(10, nPlaces);
                    if (round == ItiRoundMethod.RoundDown) d = Math.Truncate(d * f) / f;
                    else if (round == ItiRoundMethod.RoundUp) d = Math.Sign(d) * Math.Ceiling(Math.Abs(d) * f) / f;
                    else d = Math.Round(d, Math.Min(nPlaces, 15), MidpointRounding.AwayFromZero);
                }
                bZero = d == 0;
                bNegative = d < 0;
                strDigits = nPlaces >= 0 ? Math.Abs(d).ToString("F" + nPlaces, CultureInfo.InvariantCulture) : Math.Abs(d).ToString("R", CultureInfo.InvariantCulture);
            }
            // Zero is checked after rounding. For example, -0.004 at 2 places becomes 0, so it
            // prints "0.00" with no minus, or "" when zeros are hidden.
            if (bZero && bHideZero)
                return "";
            if (bComma)
            {
                int nDot = strDigits.IndexOf('.');
                string strInt = nDot >= 0 ? strDigits.Substring(0, nDot) : strDigits;
                string strFrac = nDot >= 0 ? strDigits.Substring(nDot) : "";
                // An exponent form from "R" formatting, such as "1E+30", gets no commas.
                if (strInt.IndexOf('E') < 0)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < strInt.Length; i++)
                    {
                        // A comma goes before each digit whose count from the end is a multiple of
                        // 3. So "1234567" gives "1,234,567".
                        if (i > 0 && (strInt.Length - i) % 3 == 0)
                            sb.Append(',');
                        sb.Append(strInt[i]);
                    }
                    strDigits = sb.ToString() + strFrac;
                }
            }
            // Any currency value outside the range from Yen to the end of CURRENCY_SIGNS adds no
            // sign. The sign goes after the minus. For example, -1234.567 with 2 places and commas
            // gives "-" + sign + "1,234.57".
            string strSign = currency >= ItiCurrencySign.Yen && (int)currency < CURRENCY_SIGNS.Length ? CURRENCY_SIGNS[(int)currency].ToString() : "";
            return (bNegative && !bZero ? "-" : "") + strSign + strDigits;
        }

        /// <summary>m cut to nPlaces: rounded half away from zero, cut toward zero, or raised away from zero.</summary>
        public static decimal RoundDecimal(decimal m, int nPlaces, ItiRoundMethod round)
        {
            // With 2 places: RoundDown turns 1.239 into 1.23 and -1.239 into -1.23. RoundUp turns
            // 1.231 into 1.24 and -1.231 into -1.24. The default turns 1.225 into 1.23 and -1.225
            // into -1.23.
            switch (round)
            {
                case ItiRoundMethod.RoundDown:
                    {
                        decimal f = Pow10(nPlaces);
                        return decimal.Truncate(m * f) / f;
                    }
                case ItiRoundMethod.RoundUp:
                    {
                        decimal f = Pow10(nPlaces);
                        decimal a = Math.Abs(m) * f;
                        decimal c = decimal.Truncate(a);
                        if (c != a) c += 1;
                        return (m < 0 ? -c : c) / f;
                    }
                default:
                    return Math.Round(m, nPlaces, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Built by multiplying in decimal, so the factor stays exact with no float error.
        /// </summary>
        private static decimal Pow10(int n)
        {
            decimal f = 1;
            for (int i = 0; i < n; i++)
                f *= 10;
            return f;
        }
        #endregion

        #region Dates
        /// <summary>
        /// Exact patterns, tried before the looser general parse, so slashed, dotted, compact and
        /// kanji forms read the same way each time.
        /// </summary>
        private static readonly string[] s_strDateFormats = {
            "yyyy/M/d", "yyyy/M/d H:mm:ss", "yyyy/M/d H:mm", "yyyy-M-d", "yyyy.M.d", "yyyyMMdd",
            "yyyy年M月d日", "yy/M/d", "M/d/yyyy", "yyyy-MM-ddTHH:mm:ss" };

        private static readonly DateTime[] s_dtEraStart = {
            new DateTime(1868, 10, 23), new DateTime(1912, 7, 30), new DateTime(1926, 12, 25),
            new DateTime(1989, 1, 8), new DateTime(2019, 5, 1) };
        private static readonly string[] s_strEraName = { "明治", "大正", "昭和", "平成", "令和" };

        /// <summary>Reads a date the way it is usually written (also a Japanese era date).</summary>
        public static bool TryParseDate(string str, out DateTime dt)
        {
            CultureInfo ja = CultureInfo.GetCultureInfo("ja-JP");
            // Full-width digits are folded first, so "２０２０/１/２" parses like its half-width form.
            string s = ConvertNumberToHalfOrFull(str, false);
            if (DateTime.TryParseExact(s, s_strDateFormats, ja, DateTimeStyles.AllowWhiteSpaces, out dt))
                return true;
            for (int i = 0; i < s_strEraName.Length; i++)
            {
                if (s.StartsWith(s_strEraName[i]))
                {
                    // "元" (first year) becomes 1. The rest is split on kanji and punctuation
                    // separators into year, month and day.
                    string rest = s.Substring(s_strEraName[i].Length).Replace("元", "1");
                    string[] parts = rest.Split(new char[] { '年', '月', '日', '/', '.', '-' }, StringSplitOptions.RemoveEmptyEntries);
                    int y, m, d;
                    if (parts.Length >= 3 && int.TryParse(parts[0], out y) && int.TryParse(parts[1], out m) && int.TryParse(parts[2], out d))
                    {
                        try
                        {
                            // Era year y is counted from the era's start year, so y = 1 is the
                            // start year itself. An impossible month or day falls through to the
                            // next tries.
                            dt = new DateTime(s_dtEraStart[i].Year + y - 1, m, d);
                            return true;
                        }
                        catch (ArgumentOutOfRangeException) { }
                    }
                }
            }
            // The culture's general parser is the last text form.
            if (DateTime.TryParse(s, ja, DateTimeStyles.AllowWhiteSpaces, out dt))
                return true;
            double dSerial;
            // A spreadsheet date serial.
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out dSerial) && dSerial >= 1 && dSerial < 2958466 && s.IndexOf('.') < 0 && s.Length >= 5 && s.Length <= 6)
            {
                dt = DateTime.FromOADate(dSerial);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The date in a .NET format where "gg" is the Japanese era, "eeee" its year and "ee" its
        /// year in two digits.
        /// </summary>
        public static string FormatDate(DateTime dt, string strFormat)
        {
            int nEra = -1;
            // The latest era whose start is on or before dt is chosen. A date before the first
            // start gets no era name and the Western year.
            for (int i = s_dtEraStart.Length - 1; i >= 0; i--)
            {
                if (dt >= s_dtEraStart[i])
                {
                    nEra = i;
                    break;
                }
            }
            string strEra = nEra >= 0 ? s_strEraName[nEra] : "";
            int nEraYear = nEra >= 0 ? dt.Year - s_dtEraStart[nEra].Year + 1 : dt.Year;
            string f = strFormat ?? "";
            // Era parts become quoted literals, so ToString prints them as they are. "eeee" is
            // replaced before "ee" so the longer token is not split. For example, "ggee年" with era
            // year 5 gives the era name, "05" and 年.
            f = f.Replace("gg", "'" + strEra + "'");
            f = f.Replace("eeee", "'" + nEraYear.ToString() + "'");
            f = f.Replace("ee", "'" + nEraYear.ToString("00") + "'");
            try
            {
                return dt.ToString(f, CultureInfo.GetCultureInfo("ja-JP"));
            }
            catch (FormatException)
            {
                // A bad custom format falls back to a fixed year/month/day form.
                return dt.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
            }
        }
        #endregion

        #region RTF
        /// <summary>The RTF of a text in one font.</summary>
        public string MakingFormatText(string strText, float fSize, FontStyle style, string strFontName, Color color)
        {
            StringBuilder sb = new StringBuilder();
            // The font table has one entry, and the colour table has an empty automatic entry 0
            // followed by the given colour, so \f0 and \cf1 select them.
            sb.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fnil ");
            AppendRtfText(sb, strFontName ?? "");
            sb.Append(@";}}{\colortbl ;\red").Append(color.R).Append(@"\green").Append(color.G).Append(@"\blue").Append(color.B).Append(@";}");
            // RTF sizes are in half points, so 10.5 pt gives \fs21.
            sb.Append(@"\f0\cf1\fs").Append((int)Math.Round(fSize * 2));
            if ((style & FontStyle.Bold) != 0) sb.Append(@"\b");
            if ((style & FontStyle.Italic) != 0) sb.Append(@"\i");
            if ((style & FontStyle.Underline) != 0) sb.Append(@"\ul");
            if ((style & FontStyle.Strikeout) != 0) sb.Append(@"\strike");
            sb.Append(' ');
            AppendRtfText(sb, strText ?? "");
            sb.Append('}');
            return sb.ToString();
        }

        private static void AppendRtfText(StringBuilder sb, string s)
        {
            foreach (char c in s)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append(@"\par ");
                else if (c == '\r') continue;
                else if (c == '\t') sb.Append(@"\tab ");
                else if (c > 127) sb.Append(@"\u").Append((int)(short)c).Append('?');
                else sb.Append(c);
            }
        }

        private static bool IsRtf(string s)
        {
            return s.StartsWith(@"{\rtf");
        }

        private struct RtfRun
        {
            public string Text;
            public string FontName;
            public float Size;
            public FontStyle Style;
            public Color Color;
            public bool HasColor;
        }

        /// <summary>The text of an RTF string and the font of its first run.</summary>
        private static RtfRun ParseRtf(string rtf)
        {
            // ParseRtf scans the RTF once as a small state machine. strDest names the current
            // destination (text, font table, font entry, colour table or skipped), and a stack
            // restores it at each closing brace. The first visible character captures the size,
            // style, font and colour in effect as the first run.
            RtfRun run = new RtfRun();
            StringBuilder sbText = new StringBuilder();
            List<byte> bytes = new List<byte>();
            Dictionary<int, string> fonts = new Dictionary<int, string>();
            List<Color> colors = new List<Color>();
            string strDest = "";
            Stack<string> destStack = new Stack<string>();
            int nFont = 0, nColor = 0, nSkip = 0, nUc = 1;
            float fSize = 0;
            FontStyle style = FontStyle.Regular;
            bool bFirst = true;
            int nR = 0, nG = 0, nB = 0;
            int nFontNum = 0;
            StringBuilder sbFontName = new StringBuilder();
            // \'hh bytes are gathered and decoded together, so a character written as two bytes is
            // not split. Code page 932 is used, with 28591 as the fallback. Every control word or
            // plain character flushes the buffer first.
            Action flushBytes = () =>
            {
                if (bytes.Count == 0) return;
                string s;
                try { s = Encoding.GetEncoding(932).GetString(bytes.ToArray()); }
                catch { s = Encoding.GetEncoding(28591).GetString(bytes.ToArray()); }
                if (strDest == "") sbText.Append(s); else if (strDest == "font") sbFontName.Append(s);
                bytes.Clear();
            };
            Action<char> emit = c =>
            {
                if (nSkip > 0) { nSkip--; return; }
                if (strDest == "font") { sbFontName.Append(c); return; }
                if (strDest != "") return;
                if (bFirst)
                {
                    bFirst = false;
                    run.Size = fSize;
                    run.Style = style;
                    string name;
                    if (fonts.TryGetValue(nFont, out name)) run.FontName = name;
                    if (nColor > 0 && nColor < colors.Count) { run.Color = colors[nColor]; run.HasColor = true; }
                }
                sbText.Append(c);
            };
            int i = 0;
            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    flushBytes();
                    // Each group starts in its parent's destination, and '}' puts the parent's
                    // destination back.
                    destStack.Push(strDest);
                    i++;
                }
                else if (c == '}')
                {
                    flushBytes();
                    // A font entry ends with its group, so "{\f0\fnil Name;}" stores "Name" under
                    // 0, with the trailing ';' removed.
                    if (strDest == "font" && sbFontName.Length > 0)
                    {
                        fonts[nFontNum] = sbFontName.ToString().TrimEnd(';').Trim();
                        sbFontName.Clear();
                    }
                    strDest = destStack.Count > 0 ? destStack.Pop() : "";
                    i++;
                }
                else if (c == '\\')
                {
                    i++;
                    if (i >= rtf.Length) break;
                    char n = rtf[i];
                    if (n == '\\' || n == '{' || n == '}') { flushBytes(); emit(n); i++; continue; }
                    if (n == '\'')
                    {
                        if (i + 2 < rtf.Length)
                        {
                            byte b;
                            // Exactly two hex digits follow \'. A bad pair is skipped without
                            // output.
                            if (byte.TryParse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b))
                            {
                                if (nSkip > 0) nSkip--;
                                else if (strDest == "" || strDest == "font") bytes.Add(b);
                            }
                        }
                        i += 3;
                        continue;
                    }
                    // \* marks an ignorable destination, so the rest of its group is skipped.
                    if (n == '*') { strDest = "skip"; i++; continue; }
                    flushBytes();
                    int start = i;
                    while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                    string word = rtf.Substring(start, i - start);
                    int pstart = i;
                    // The parameter is an optional minus and digits. Without one, bParam is false,
                    // so "\b" turns bold on and "\b0" turns it off.
                    if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i])))
                    {
                        i++;
                        while (i < rtf.Length && char.IsDigit(rtf[i])) i++;
                    }
                    string strParam = rtf.Substring(pstart, i - pstart);
                    int nParam;
                    bool bParam = int.TryParse(strParam, out nParam);
                    // A single space after a control word only ends the word and is not text.
                    if (i < rtf.Length && rtf[i] == ' ') i++;
                    switch (word)
                    {
                        case "fonttbl": strDest = "fonttbl"; break;
                        case "colortbl": strDest = "colortbl"; break;
                        case "stylesheet": case "info": case "pict": case "header": case "footer": strDest = "skip"; break;
                        case "f":
                            // \fN inside the font table starts entry N. Elsewhere it selects font
                            // N for the text.
                            if (strDest == "fonttbl" || strDest == "font") { strDest = "font"; nFontNum = nParam; sbFontName.Clear(); }
                            else nFont = nParam;
                            break;
                        case "red": nR = nParam; break;
                        case "green": nG = nParam; break;
                        case "blue": nB = nParam; break;
                        case "fs": if (bParam) fSize = nParam / 2f; break;
                        case "cf": nColor = nParam; break;
                        case "b": style = (bParam && nParam == 0) ? style & ~FontStyle.Bold : style | FontStyle.Bold; break;
                        case "i": style = (bParam && nParam == 0) ? style & ~FontStyle.Italic : style | FontStyle.Italic; break;
                        case "ul": style = (bParam && nParam == 0) ? style & ~FontStyle.Underline : style | FontStyle.Underline; break;
                        case "ulnone": style &= ~FontStyle.Underline; break;
                        case "strike": style = (bParam && nParam == 0) ? style & ~FontStyle.Strikeout : style | FontStyle.Strikeout; break;
                        case "plain": style = FontStyle.Regular; break;
                        case "par": case "line": emit('\n'); break;
                        case "tab": emit('\t'); break;
                        case "uc": nUc = nParam; break;
                        case "u": emit((char)(nParam < 0 ? nParam + 65536 : nParam)); nSkip = nUc; break;
                    }
                }
                else if (c == ';' && strDest == "colortbl")
                {
                    // Entry 0 is the automatic colour (an empty entry); \cfN counts from it.
                    colors.Add(Color.FromArgb(nR, nG, nB));
                    nR = nG = nB = 0;
                    i++;
                }
                else if (c == '\r' || c == '\n')
                {
                    i++;
                }
                else
                {
                    flushBytes();
                    // Plain characters in table or skipped destinations are not text. Font names
                    // arrive here too, but emit routes them to sbFontName.
                    if (strDest == "colortbl" || strDest == "fonttbl" || strDest == "skip") { i++; continue; }
                    emit(c);
                    i++;
                }
            }
            flushBytes();
            // RTF with no visible text still reports the font state left at its end.
            if (bFirst)
            {
                run.Size = fSize;
                run.Style = style;
                string name;
                if (fonts.TryGetValue(nFont, out name)) run.FontName = name;
                if (nColor > 0 && nColor < colors.Count) { run.Color = colors[nColor]; run.HasColor = true; }
            }
            string text = sbText.ToString();
            // One trailing newline, such as the one from a closing \par, is dropped so the text
            // round-trips with MakingFormatText.
            if (text.EndsWith("\n"))
                text = text.Substring(0, text.Length - 1);
            run.Text = text;
            return run;
        }
        #endregion
    }
}
