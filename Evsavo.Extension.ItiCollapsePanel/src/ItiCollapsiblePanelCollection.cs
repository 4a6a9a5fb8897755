/*
 * Keeps the bar's panels in a list in the order they were added or inserted. Indices follow List
 * rules, so Item, Insert and Remove throw for an index out of range.
 */
using System.Collections.Generic;

namespace Evsavo.Extension.ItiCollapsePanel
{
    /// <summary>
    ///   Ordered list of the panels an ItiCollapsiblePanelBar lays out.
    /// </summary>
    public class ItiCollapsiblePanelCollection
    {
        private List<ItiCollapsiblePanel> m_panels = new List<ItiCollapsiblePanel>();

        public int Count
        {
            get { return m_panels.Count; }
        }

        public ItiCollapsiblePanel Item(int index)
        {
            return m_panels[index];
        }

        public void Add(ItiCollapsiblePanel panel)
        {
            m_panels.Add(panel);
        }

        public void Insert(int index, ItiCollapsiblePanel panel)
        {
            m_panels.Insert(index, panel);
        }

        public int IndexOf(ItiCollapsiblePanel panel)
        {
            return m_panels.IndexOf(panel);
        }

        /// <summary>
        /// Panels after the removed one move down one index.
        /// </summary>
        public void Remove(int index)
        {
            m_panels.RemoveAt(index);
        }
    }
}
