using System;

namespace Evsavo.Extension.ItiCollapsePanel
{
    /// <summary>
    ///   Carries the panel whose state changed.
    /// </summary>
    public class PanelEventArgs : EventArgs
    {
        private ItiCollapsiblePanel m_collapsiblePanel;

        public PanelEventArgs(ItiCollapsiblePanel panel)
        {
            m_collapsiblePanel = panel;
        }

        public ItiCollapsiblePanel CollapsiblePanel
        {
            get { return m_collapsiblePanel; }
        }
    }

    /// <summary>
    ///   Raised by ItiCollapsiblePanel after it collapsed or expanded.
    /// </summary>
    public delegate void PanelStateChangedEventHandler(object sender, PanelEventArgs e);

    /// <summary>
    ///   Raised by ItiCollapsiblePanel when the show-dialog button of its title bar is clicked.
    /// </summary>
    public delegate void PanelClickShowDialogButton(object sender, EventArgs e);
}
