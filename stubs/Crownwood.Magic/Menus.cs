// Stand-in for Crownwood Magic (Crownwood.Magic.Menus, Crownwood.Magic.Common): the right-click menu of
// the document tabs. A PopupMenu holds MenuCommands ("-" is a separator) and is shown as a
// ContextMenuStrip; choosing a command calls its handler.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.Magic.Common
{
    /// <summary>Look of a popup menu. Plain draws it flat in BackColor.</summary>
    public enum VisualStyle
    {
        Plain
    }
}

namespace Crownwood.Magic.Menus
{
    using Crownwood.Magic.Common;

    /// <summary>One entry of a PopupMenu. The text "-" makes a separator line.</summary>
    public class MenuCommand
    {
        public MenuCommand(string text)
        {
            Text = text;
        }

        public MenuCommand(string text, EventHandler clickHandler) : this(text)
        {
            if (clickHandler != null) Click += clickHandler;
        }

        public string Text { get; set; }

        public event EventHandler Click;

        internal bool IsSeparator { get { return Text == "-"; } }

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class MenuCommandCollection : Collection<MenuCommand>
    {
    }

    /// <summary>A context menu built from its MenuCommands each time it is shown.</summary>
    public class PopupMenu
    {
        private readonly MenuCommandCollection m_commands = new MenuCommandCollection();
        private ContextMenuStrip m_strip;

        public MenuCommandCollection MenuCommands { get { return m_commands; } }

        public VisualStyle Style { get; set; } = VisualStyle.Plain;

        public Color BackColor { get; set; } = SystemColors.Menu;

        /// <summary>Shows the menu at a point in the owner's client coordinates.</summary>
        internal void Show(Control owner, Point location)
        {
            if (m_strip == null) m_strip = new ContextMenuStrip();
            ContextMenuStrip strip = m_strip;
            strip.Items.Clear();
            strip.BackColor = BackColor;
            strip.ShowImageMargin = false;
            if (Style == VisualStyle.Plain) strip.RenderMode = ToolStripRenderMode.System;
            foreach (MenuCommand command in m_commands)
            {
                if (command.IsSeparator)
                {
                    strip.Items.Add(new ToolStripSeparator());
                    continue;
                }
                MenuCommand target = command;
                ToolStripMenuItem item = new ToolStripMenuItem(command.Text);
                item.Click += delegate { target.PerformClick(); };
                strip.Items.Add(item);
            }
            strip.Show(owner, location);
        }
    }
}
