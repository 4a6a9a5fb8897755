using System.Collections.Generic;
using Evsavo.Objects;

namespace Evsavo
{
    /// <summary>
    /// The program's own clipboard for page objects, inside this process. Objects are copied
    /// when they are put in, because the caller goes on changing or deleting the originals, and
    /// copied again on every read, because pasting changes what it gets. The format slot (the
    /// look of one text object, for "paste format") is kept apart from the objects.
    /// </summary>
    internal static partial class ItiClipboard
    {
        private static List<ItiDrawObject> m_listObjects = null;
        private static ItiRect m_rectFormat = null;

        private static List<ItiDrawObject> CloneList(List<ItiDrawObject> list)
        {
            List<ItiDrawObject> copies = new List<ItiDrawObject>();
            foreach (ItiDrawObject obj in list)
            {
                if (obj != null)
                    copies.Add((ItiDrawObject)obj.Clone());
            }
            return copies;
        }

        public static void SetData(List<ItiDrawObject> list)
        {
            m_listObjects = list == null ? null : CloneList(list);
        }

        public static void SetData(ItiRect rect)
        {
            m_rectFormat = rect == null ? null : (ItiRect)rect.Clone();
        }

        /// <summary>
        /// New copies of the objects on the clipboard, or null when none were put in.
        /// </summary>
        public static List<ItiDrawObject> GetObjects()
        {
            return m_listObjects == null ? null : CloneList(m_listObjects);
        }

        public static bool ContainsObjects()
        {
            return m_listObjects != null && m_listObjects.Count > 0;
        }

        /// <summary>
        /// A copy of the text object whose look was copied, or null.
        /// </summary>
        public static ItiRect GetFormat()
        {
            return m_rectFormat == null ? null : (ItiRect)m_rectFormat.Clone();
        }

        public static bool ContainsFormat()
        {
            return m_rectFormat != null;
        }
    }
}
