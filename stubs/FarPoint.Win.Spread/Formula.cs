// Stand-in for FarPoint Spread for Windows Forms: formula parsing and evaluation for SheetView.
// Formulas hold numbers, 'text' or "text" literals, cell references (A1 or R1C1 style), the
// operators + - * / and & (text join), unary minus and parentheses. Unknown names give #NAME?,
// division by zero #DIV/0!, text that is not a number in arithmetic #VALUE!, a reference outside
// the sheet #REF!. Written from the program's callers only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
	/// <summary>An error value a formula gives; shows as its text.</summary>
	[Serializable]
	internal sealed class ErrorValue
	{
		public static readonly ErrorValue Name = new ErrorValue("#NAME?");
		public static readonly ErrorValue DivideByZero = new ErrorValue("#DIV/0!");
		public static readonly ErrorValue Value = new ErrorValue("#VALUE!");
		public static readonly ErrorValue Reference = new ErrorValue("#REF!");

		private readonly string m_text;

		private ErrorValue(string text)
		{
			m_text = text;
		}

		public override string ToString()
		{
			return m_text;
		}
	}

	/// <summary>A parsed formula: its text and its operations in postfix order.</summary>
	[Serializable]
	internal sealed class Formula
	{
		private enum OpKind : byte { Number, Text, Reference, Error, Binary, Negate }

		[Serializable]
		private struct Op
		{
			public OpKind Kind;
			public double Number;
			public string Text;
			public int Row, Column;
			public char Operator;
			public ErrorValue Error;
		}

		private static readonly Regex s_a1 = new Regex(@"^\$?([A-Za-z]{1,3})\$?([0-9]{1,7})$");
		private static readonly Regex s_r1c1 = new Regex(@"^[Rr](\[-?[0-9]+\]|[0-9]+)?[Cc](\[-?[0-9]+\]|[0-9]+)?$");

		private readonly string m_text;
		private readonly List<Op> m_ops = new List<Op>();
		[NonSerialized]
		private string m_source;
		[NonSerialized]
		private int m_pos;

		public string Text { get { return m_text; } }

		private Formula(string text)
		{
			m_text = text;
		}

		/// <summary>Parses a formula written in the cell at (row, column); throws FormatException on bad syntax.</summary>
		public static Formula Parse(string text, int row, int column, ReferenceStyle style)
		{
			string body = text.Trim();
			if (body.StartsWith("="))
				body = body.Substring(1);
			Formula f = new Formula(body);
			f.m_source = body;
			f.m_pos = 0;
			f.ParseConcat(row, column, style);
			f.SkipSpace();
			if (f.m_pos != body.Length)
				throw new FormatException("Invalid formula: " + text);
			f.m_source = null;
			return f;
		}

		/// <summary>The cells the formula reads.</summary>
		public IEnumerable<KeyValuePair<int, int>> References()
		{
			foreach (Op op in m_ops)
				if (op.Kind == OpKind.Reference)
					yield return new KeyValuePair<int, int>(op.Row, op.Column);
		}

		/// <summary>
		/// Turns an address ("B3", "$B$3"; "R3C2", "R[1]C[-1]" in R1C1 style, relative to the cell
		/// at baseRow/baseColumn) into zero-based indexes; false when it is not an address.
		/// </summary>
		public static bool TryParseAddress(string s, ReferenceStyle style, int baseRow, int baseColumn, out int row, out int column)
		{
			row = column = -1;
			if (style == ReferenceStyle.R1C1)
			{
				Match m = s_r1c1.Match(s);
				if (!m.Success)
					return false;
				row = R1C1Part(m.Groups[1].Value, baseRow);
				column = R1C1Part(m.Groups[2].Value, baseColumn);
			}
			else
			{
				Match m = s_a1.Match(s);
				if (!m.Success)
					return false;
				column = 0;
				foreach (char ch in m.Groups[1].Value.ToUpperInvariant())
					column = column * 26 + (ch - 'A' + 1);
				column--;
				row = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) - 1;
			}
			return row >= 0 && column >= 0;
		}

		private static int R1C1Part(string part, int baseIndex)
		{
			if (part.Length == 0)
				return baseIndex;
			if (part[0] == '[')
				return baseIndex + int.Parse(part.Substring(1, part.Length - 2), CultureInfo.InvariantCulture);
			return int.Parse(part, CultureInfo.InvariantCulture) - 1;
		}

		#region Parsing
		private void SkipSpace()
		{
			while (m_pos < m_source.Length && char.IsWhiteSpace(m_source[m_pos]))
				m_pos++;
		}

		private char Peek()
		{
			SkipSpace();
			return m_pos < m_source.Length ? m_source[m_pos] : '\0';
		}

		private void Emit(OpKind kind, char op)
		{
			m_ops.Add(new Op { Kind = kind, Operator = op });
		}

		/// <summary>
		/// This stub parses no ^, % or comparison operators, though Spread's formulas accept them;
		/// here a formula using one stops parsing at that character and Parse throws
		/// FormatException.
		/// </summary>
		private void ParseConcat(int row, int column, ReferenceStyle style)
		{
			ParseAdditive(row, column, style);
			while (Peek() == '&')
			{
				m_pos++;
				ParseAdditive(row, column, style);
				Emit(OpKind.Binary, '&');
			}
		}

		private void ParseAdditive(int row, int column, ReferenceStyle style)
		{
			ParseTerm(row, column, style);
			for (char c = Peek(); c == '+' || c == '-'; c = Peek())
			{
				m_pos++;
				ParseTerm(row, column, style);
				Emit(OpKind.Binary, c);
			}
		}

		private void ParseTerm(int row, int column, ReferenceStyle style)
		{
			ParseUnary(row, column, style);
			for (char c = Peek(); c == '*' || c == '/'; c = Peek())
			{
				m_pos++;
				ParseUnary(row, column, style);
				Emit(OpKind.Binary, c);
			}
		}

		private void ParseUnary(int row, int column, ReferenceStyle style)
		{
			char c = Peek();
			if (c == '-' || c == '+')
			{
				m_pos++;
				ParseUnary(row, column, style);
				if (c == '-')
					Emit(OpKind.Negate, c);
				return;
			}
			ParsePrimary(row, column, style);
		}

		private void ParsePrimary(int row, int column, ReferenceStyle style)
		{
			char c = Peek();
			if (c == '(')
			{
				m_pos++;
				ParseConcat(row, column, style);
				Expect(')');
			}
			else if (c == '\'' || c == '"')
			{
				m_ops.Add(new Op { Kind = OpKind.Text, Text = ReadQuoted(c) });
			}
			else if (char.IsDigit(c) || c == '.')
			{
				int start = m_pos;
				while (m_pos < m_source.Length && (char.IsDigit(m_source[m_pos]) || m_source[m_pos] == '.'))
					m_pos++;
				if (m_pos < m_source.Length && (m_source[m_pos] == 'E' || m_source[m_pos] == 'e'))
				{
					int save = m_pos++;
					if (m_pos < m_source.Length && (m_source[m_pos] == '+' || m_source[m_pos] == '-'))
						m_pos++;
					if (m_pos < m_source.Length && char.IsDigit(m_source[m_pos]))
						while (m_pos < m_source.Length && char.IsDigit(m_source[m_pos]))
							m_pos++;
					else
						m_pos = save;
				}
				double d;
				if (!double.TryParse(m_source.Substring(start, m_pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
					throw new FormatException("Invalid number in formula: " + m_source);
				m_ops.Add(new Op { Kind = OpKind.Number, Number = d });
			}
			else if (char.IsLetter(c) || c == '$' || c == '_')
			{
				int start = m_pos;
				while (m_pos < m_source.Length)
				{
					char ch = m_source[m_pos];
					if (char.IsLetterOrDigit(ch) || ch == '$' || ch == '_' || ch == '.')
						m_pos++;
					else if (ch == '[' && style == ReferenceStyle.R1C1 && m_source.IndexOf(']', m_pos) > 0)
						m_pos = m_source.IndexOf(']', m_pos) + 1;
					else
						break;
				}
				string name = m_source.Substring(start, m_pos - start);
				int r, col;
				if (Peek() == '(')
				{
					// Functions are not part of this stand-in: the call is checked for syntax and gives #NAME?.
					m_pos++;
					int mark = m_ops.Count;
					if (Peek() != ')')
					{
						ParseConcat(row, column, style);
						while (Peek() == ',')
						{
							m_pos++;
							ParseConcat(row, column, style);
						}
					}
					Expect(')');
					m_ops.RemoveRange(mark, m_ops.Count - mark);
					// Spread itself evaluates built-in functions such as SUM, but in this stub
					// every call, known or not, becomes #NAME?.
					m_ops.Add(new Op { Kind = OpKind.Error, Error = ErrorValue.Name });
				}
				else if (TryParseAddress(name, style, row, column, out r, out col))
					m_ops.Add(new Op { Kind = OpKind.Reference, Row = r, Column = col });
				else
					m_ops.Add(new Op { Kind = OpKind.Error, Error = ErrorValue.Name });
			}
			else
				throw new FormatException("Invalid formula: " + m_source);
		}

		private string ReadQuoted(char quote)
		{
			m_pos++;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			while (true)
			{
				if (m_pos >= m_source.Length)
					throw new FormatException("Unterminated text in formula: " + m_source);
				char ch = m_source[m_pos++];
				if (ch == quote)
				{
					if (m_pos < m_source.Length && m_source[m_pos] == quote)
						m_pos++;
					else
						return sb.ToString();
				}
				sb.Append(ch);
			}
		}

		private void Expect(char c)
		{
			if (Peek() != c)
				throw new FormatException("'" + c + "' expected in formula: " + m_source);
			m_pos++;
		}
		#endregion

		#region Evaluation
		/// <summary>Computes the formula; getValue gives a referenced cell's value (an ErrorValue outside the sheet).</summary>
		public object Evaluate(Func<int, int, object> getValue)
		{
			Stack<object> stack = new Stack<object>();
			foreach (Op op in m_ops)
			{
				switch (op.Kind)
				{
					case OpKind.Number: stack.Push(op.Number); break;
					case OpKind.Text: stack.Push(op.Text); break;
					case OpKind.Error: stack.Push(op.Error); break;
					case OpKind.Reference: stack.Push(getValue(op.Row, op.Column)); break;
					case OpKind.Negate:
						{
							object v = stack.Pop();
							double d;
							ErrorValue err = ToNumber(v, out d);
							stack.Push(err != null ? (object)err : -d);
							break;
						}
					case OpKind.Binary:
						{
							object b = stack.Pop();
							object a = stack.Pop();
							stack.Push(Apply(op.Operator, a, b));
							break;
						}
				}
			}
			return stack.Pop() ?? 0.0;
		}

		private static object Apply(char op, object a, object b)
		{
			if (a is ErrorValue)
				return a;
			if (b is ErrorValue)
				return b;
			if (op == '&')
				return ToText(a) + ToText(b);
			double x, y;
			ErrorValue errA = ToNumber(a, out x);
			ErrorValue errB = ToNumber(b, out y);
			if (errA != null || errB != null)
				return errA ?? errB;
			switch (op)
			{
				case '+': return x + y;
				case '-': return x - y;
				case '*': return x * y;
				default: return y == 0 ? (object)ErrorValue.DivideByZero : x / y;
			}
		}

		internal static string ToText(object v)
		{
			if (v == null)
				return "";
			if (v is bool)
				return (bool)v ? "TRUE" : "FALSE";
			if (v is double)
				return ((double)v).ToString("G15", CultureInfo.CurrentCulture);
			return Convert.ToString(v, CultureInfo.CurrentCulture);
		}

		private static ErrorValue ToNumber(object v, out double d)
		{
			d = 0;
			if (v == null)
				return null;
			if (v is ErrorValue)
				return (ErrorValue)v;
			if (v is bool)
			{
				d = (bool)v ? 1 : 0;
				return null;
			}
			if (v is DateTime)
			{
				d = ((DateTime)v).ToOADate();
				return null;
			}
			string s = v as string;
			if (s != null)
			{
				if (s.Trim().Length == 0)
					return null;
				return double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d) ? null : ErrorValue.Value;
			}
			try
			{
				d = Convert.ToDouble(v, CultureInfo.CurrentCulture);
				return null;
			}
			catch (Exception)
			{
				return ErrorValue.Value;
			}
		}
		#endregion
	}
}
