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

        private void content_SizeChanged(object sender, System.EventArgs e)
        {
            m_host.Size = m_content.Size;
            Size = m_content.Size;
        }
    }
}
