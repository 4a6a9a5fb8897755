using System;
using System.Collections.Generic;
using Evsavo.Objects;

namespace Evsavo.PropSheet.Commons
{
    /// <summary>
    /// What the find and replace dialogs search: the text objects of the page (group members
    /// included) whose text holds the searched string.
    /// </summary>
    internal static class ItiFindTarget
    {
        public static List<ItiRect> Find(string strFind, bool bMatchCase)
        {
            List<ItiRect> list = new List<ItiRect>();
            if (string.IsNullOrEmpty(strFind) || ItiApp.MainFrame == null || ItiApp.MainFrame.Document == null)
                return list;
            Collect(ItiApp.MainFrame.Document.m_listObjects, strFind, bMatchCase, list);
            return list;
        }

        private static void Collect(IEnumerable<ItiDrawObject> objects, string strFind, bool bMatchCase, List<ItiRect> list)
        {
            foreach (ItiDrawObject o in objects)
            {
                if (o is ItiRect)
                {
                    string strText = ((ItiRect)o).Text ?? "";
                    if (strText.IndexOf(strFind, bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) >= 0)
                        list.Add((ItiRect)o);
                }
                else if (o is ItiGroup)
                {
                    Collect(((ItiGroup)o).m_listGroupObject, strFind, bMatchCase, list);
                }
            }
        }

        /// <summary>Selects the object alone on the page and shows its properties.</summary>
        public static void Select(ItiRect r)
        {
            MainFrame frame = ItiApp.MainFrame;
            frame.View.ClearSelectObjectList(frame.Workspace, true);
            frame.View.SelctedObjectAll.Add(r);
            r.SetSelection = true;
            frame.Workspace.Invalidate();
            frame.ShowProperty();
            frame.UpdateToolStrip();
        }

        /// <summary>Every occurrence replaced; the comparison follows bMatchCase.</summary>
        public static string Replace(string strText, string strFind, string strReplace, bool bMatchCase)
        {
            if (string.IsNullOrEmpty(strFind) || strText == null)
                return strText;
            StringComparison cmp = bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int nStart = 0;
            int n;
            while ((n = strText.IndexOf(strFind, nStart, cmp)) >= 0)
            {
                sb.Append(strText, nStart, n - nStart).Append(strReplace);
                nStart = n + strFind.Length;
            }
            sb.Append(strText, nStart, strText.Length - nStart);
            return sb.ToString();
        }
    }
}
