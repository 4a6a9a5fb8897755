using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// The words the text sheet offers for input: the history of texts entered into text
    /// objects (newest first) and the favourite words, kept in named classes. Both are stored
    /// in a text file in the work folder and written after every change.
    /// </summary>
    internal static class ItiInputWords
    {
        #region フィールド
        /// <summary>Longest history kept; older entries drop off the end.</summary>
        public const int MaxHistory = 100;
        private const string FileName = "InputWords.dat";
        private const string HistoryTag = "[history]";
        private const string ClassTag = "[class]";

        private static bool m_bLoaded;
        private static readonly List<string> m_listHistory = new List<string>();
        private static readonly List<string> m_listClassNames = new List<string>();
        private static readonly List<List<string>> m_listClassWords = new List<List<string>>();
        #endregion

        #region プロパティ
        public static List<string> History { get { Load(); return m_listHistory; } }
        public static List<string> ClassNames { get { Load(); return m_listClassNames; } }
        #endregion

        /// <summary>The words of a class, by its index in ClassNames.</summary>
        public static List<string> WordsOf(int nClass)
        {
            Load();
            return (nClass >= 0 && nClass < m_listClassWords.Count) ? m_listClassWords[nClass] : null;
        }

        /// <summary>Puts the text at the top of the history; an equal older entry is removed.</summary>
        public static void AddHistory(string strText)
        {
            if (string.IsNullOrEmpty(strText) || strText.Trim().Length == 0)
                return;
            Load();
            m_listHistory.Remove(strText);
            m_listHistory.Insert(0, strText);
            while (m_listHistory.Count > MaxHistory)
                m_listHistory.RemoveAt(m_listHistory.Count - 1);
            Save();
        }

        /// <summary>
        /// Replaces the class list by the given names. A class whose name is kept keeps its
        /// words; a new name starts empty; a missing name is dropped with its words.
        /// </summary>
        public static void SetClasses(IList<string> names)
        {
            Load();
            List<List<string>> words = new List<List<string>>();
            List<string> listNames = new List<string>();
            foreach (string name in names)
            {
                string str = name.Trim();
                if (str.Length == 0 || listNames.Contains(str))
                    continue;
                int n = m_listClassNames.IndexOf(str);
                listNames.Add(str);
                words.Add(n >= 0 ? m_listClassWords[n] : new List<string>());
            }
            m_listClassNames.Clear();
            m_listClassNames.AddRange(listNames);
            m_listClassWords.Clear();
            m_listClassWords.AddRange(words);
            Save();
        }

        /// <summary>Adds an empty class unless one of that name exists; returns its index.</summary>
        public static int AddClass(string strName)
        {
            Load();
            int n = m_listClassNames.IndexOf(strName);
            if (n >= 0)
                return n;
            m_listClassNames.Add(strName);
            m_listClassWords.Add(new List<string>());
            Save();
            return m_listClassNames.Count - 1;
        }

        private static string FilePath
        {
            get { return Path.Combine(ItiApp.WorkPath ?? "", FileName); }
        }

        /// <summary>Reads the file once; a missing or unreadable file leaves the lists empty.</summary>
        private static void Load()
        {
            if (m_bLoaded)
                return;
            m_bLoaded = true;
            try
            {
                if (!File.Exists(FilePath))
                    return;
                List<string> current = null;
                foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    if (line == HistoryTag)
                    {
                        current = m_listHistory;
                    }
                    else if (line.StartsWith(ClassTag))
                    {
                        m_listClassNames.Add(Unescape(line.Substring(ClassTag.Length)));
                        current = new List<string>();
                        m_listClassWords.Add(current);
                    }
                    else if (current != null && line.Length > 0)
                    {
                        current.Add(Unescape(line));
                    }
                }
            }
            catch (Exception e)
            {
                ItiApp.WriteEVNETECLogFile(e.ToString());
            }
        }

        public static void Save()
        {
            try
            {
                List<string> lines = new List<string>();
                lines.Add(HistoryTag);
                foreach (string str in m_listHistory)
                    lines.Add(Escape(str));
                for (int i = 0; i < m_listClassNames.Count; i++)
                {
                    lines.Add(ClassTag + Escape(m_listClassNames[i]));
                    foreach (string str in m_listClassWords[i])
                        lines.Add(Escape(str));
                }
                File.WriteAllLines(FilePath, lines.ToArray(), Encoding.UTF8);
            }
            catch (Exception e)
            {
                ItiApp.WriteEVNETECLogFile(e.ToString());
            }
        }

        /// <summary>One entry a line: backslash and line breaks are written as \\, \n and \r.</summary>
        private static string Escape(string str)
        {
            return str.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string str)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '\\' && i + 1 < str.Length)
                {
                    char c = str[++i];
                    sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else
                {
                    sb.Append(str[i]);
                }
            }
            return sb.ToString();
        }
    }
}
