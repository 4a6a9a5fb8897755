// Stand-in for FarPoint Spread for Windows Forms: the general cell type (display format, text editor)
// and the appearance handed to editors. Written from the program's callers only.
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
	/// <summary>Look of the cells, handed to a cell type when it makes its editor.</summary>
	public class Appearance
	{
		public Appearance(Font font, Color foreColor, Color backColor)
		{
			Font = font;
			ForeColor = foreColor;
			BackColor = backColor;
		}

		public Font Font { get; set; }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
	}
}

namespace FarPoint.Win.Spread.CellType
{
	/// <summary>
	/// A cell type for text and numbers. FormatString is a .NET numeric format for number values,
	/// except "N", which shows thousands separators and only the decimals the number has. Edits go
	/// through the control GetEditorControl returns; a cell type that returns null is not edited.
	/// </summary>
	[Serializable]
	public class GeneralCellType : ISerializable
	{
		private string m_formatString = "";
		[NonSerialized]
		private TextBox m_editor;

		public GeneralCellType()
		{
		}

		protected GeneralCellType(SerializationInfo info, StreamingContext context)
		{
			m_formatString = info.GetString("FormatString");
		}

		public string FormatString
		{
			get { return m_formatString; }
			set { m_formatString = value ?? ""; }
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("FormatString", m_formatString);
		}

		/// <summary>The control that edits a cell of this type, sized and filled by the spread.</summary>
		public virtual Control GetEditorControl(Appearance appearance, float zoomFactor)
		{
			if (m_editor == null)
			{
				m_editor = new TextBox();
				m_editor.BorderStyle = BorderStyle.None;
			}
			return m_editor;
		}

		/// <summary>
		/// A deep copy for SheetView.Clone: a serialization round trip (so a derived type's editor is
		/// made anew), or a member-wise copy for a type that cannot make that trip.
		/// </summary>
		internal GeneralCellType CloneType()
		{
			try
			{
				using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
				{
					System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					formatter.Serialize(stream, this);
					stream.Position = 0;
					GeneralCellType copy = (GeneralCellType)formatter.Deserialize(stream);
					copy.FormatString = FormatString;
					return copy;
				}
			}
			catch (SerializationException)
			{
				GeneralCellType copy = (GeneralCellType)MemberwiseClone();
				copy.m_editor = null;
				return copy;
			}
		}

		/// <summary>The text a value shows in the cell.</summary>
		internal string Format(object value)
		{
			if (value == null)
				return "";
			if (IsNumber(value) && m_formatString != "")
			{
				double d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
				if (m_formatString == "N")
					return d.ToString("#,##0.###############", CultureInfo.CurrentCulture);
				return d.ToString(m_formatString, CultureInfo.CurrentCulture);
			}
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		/// <summary>The text an editor starts with: the value unformatted, line breaks as CRLF.</summary>
		internal static string EditText(object value)
		{
			string s = value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
			return s.Replace("\r", "").Replace("\n", "\r\n");
		}

		/// <summary>
		/// The value an edited text stores: a number when the text is one written plainly (so "12.5"
		/// becomes 12.5 while "007" or "1,000" stay text), otherwise the text with LF line breaks.
		/// </summary>
		internal static object Parse(string text)
		{
			text = text.Replace("\r\n", "\n");
			if (text.Length == 0)
				return null;
			double d;
			if (double.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out d)
				&& d.ToString("R", CultureInfo.CurrentCulture) == text)
				return d;
			return text;
		}

		internal static bool IsNumber(object value)
		{
			return value is double || value is int || value is long || value is float || value is decimal || value is short;
		}
	}
}
