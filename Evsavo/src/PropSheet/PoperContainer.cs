using System.Windows.Forms;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// A pop-up that shows one control (the text toolbar) as its whole content.
    /// </summary>
    public partial class PoperContainer : ToolStripDropDown
    {
        private Control m_content;
        private ToolStripControlHost m_host;

        public PoperContainer(Control content)
        {
            m_content = content;
            Margin = Padding.Empty;
            Padding = Padding.Empty;
            AutoSize = false;
            m_host = new ToolStripControlHost(content);
            m_host.Margin = Padding.Empty;
            m_host.Padding = Padding.Empty;
            m_host.AutoSize = false;
            m_host.Size = content.Size;
            Items.Add(m_host);
            Size = content.Size;
            content.SizeChanged += content_SizeChanged;
        }

        /// <summary>
        /// Enter belongs to the box that has the focus (it takes the typed value); the pop-up
        /// would otherwise close on it first.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Return)
                return false;
            return base.ProcessDialogKey(keyData);
        }

        private void content_SizeChanged(object sender, System.EventArgs e)
        {
            m_host.Size = m_content.Size;
            Size = m_content.Size;
        }
    }
}
