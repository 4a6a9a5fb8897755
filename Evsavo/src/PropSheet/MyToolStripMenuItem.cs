using System;
using System.Windows.Forms;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// A menu item of the page's context menu. After its Click has been handled it calls
    /// methodAfterItemClicked (MainFrame closes its context menus there).
    /// </summary>
    public partial class MyToolStripMenuItem : ToolStripMenuItem
    {
        public delegate void AfterItemClicked();

        /// <summary>
        /// Called after each click on the item.
        /// </summary>
        public AfterItemClicked methodAfterItemClicked;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (methodAfterItemClicked != null)
                methodAfterItemClicked();
        }
    }
}
