using System;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Extension.ItiCollapsePanel;
using Xunit;

namespace Evsavo.Tests
{
    public class ItiCollapsiblePanelBarTests : IDisposable
    {
        private readonly Form m_form = new Form();

        public void Dispose()
        {
            m_form.Dispose();
        }

        private static ItiCollapsiblePanel NewPanel(int height, PanelState state)
        {
            ItiCollapsiblePanel panel = new ItiCollapsiblePanel();
            panel.Size = new Size(345, height);
            panel.MaximumSize = panel.Size;
            panel.PanelState = state;
            return panel;
        }

        /// <summary>
        ///   Built as MainFrame builds it (Border 1, Spacing 0, panels added between BeginInit and
        ///   EndInit), on a shown form, since hidden panels are left out of the layout.
        /// </summary>
        private ItiCollapsiblePanelBar NewBar(int height, params ItiCollapsiblePanel[] panels)
        {
            m_form.ClientSize = new Size(400, 1000);
            m_form.Show();
            ItiCollapsiblePanelBar bar = new ItiCollapsiblePanelBar();
            bar.Size = new Size(330, height);
            m_form.Controls.Add(bar);
            bar.BeginInit();
            bar.Border = 1;
            bar.Spacing = 0;
            foreach (ItiCollapsiblePanel panel in panels)
                bar.Controls.Add(panel);
            bar.EndInit();
            return bar;
        }

        private static void AssertStacked(params ItiCollapsiblePanel[] topDown)
        {
            Assert.Equal(1 + 3, topDown[0].Top);
            for (int i = 1; i < topDown.Length; i++)
                Assert.Equal(topDown[i - 1].Bottom + 1, topDown[i].Top);
            foreach (ItiCollapsiblePanel panel in topDown)
                Assert.Equal(new Point(0, panel.Top), panel.Location);
        }

        [Fact]
        public void ThePanelsOfMainFrame_StackUnderACollapsedTitleBarAndMoveBackOnExpand()
        {
            ItiCollapsiblePanel fixSub = NewPanel(136, PanelState.Expanded);
            ItiCollapsiblePanel objList = NewPanel(250, PanelState.Expanded);
            ItiCollapsiblePanel property = NewPanel(480, PanelState.Expanded);
            ItiCollapsiblePanelBar bar = NewBar(614, fixSub, objList, property);
            bar.SetChildResizeLevel(objList, 0);
            bar.SetChildResizeLevel(fixSub, 1);
            bar.SetChildResizeLevel(property, 2);

            // Growing the bar gives each open panel what the others leave, up to its MaximumSize.
            bar.Height = 900;
            Assert.Equal(new[] { 480, 250, 136 }, new[] { property.Height, objList.Height, fixSub.Height });
            AssertStacked(property, objList, fixSub);
            Assert.Equal(330, fixSub.Width);

            property.PanelState = PanelState.Collapsed;
            // Down to its title bar, and the panels below follow it up.
            Assert.Equal(property.MinimumSize.Height, property.Height);
            Assert.True(objList.Top < 4 + 480);
            AssertStacked(property, objList, fixSub);

            property.PanelState = PanelState.Expanded;
            // Expanded panels add nothing to the bar's used height, so the relayout after an
            // expand leaves each Expanded panel at its MinimumSize, the title bar...
            Assert.Equal(property.MinimumSize.Height, property.Height);
            AssertStacked(property, objList, fixSub);
            // ...until the bar's next resize hands the room out again.
            bar.Height = 901;
            Assert.Equal(new[] { 480, 250, 136 }, new[] { property.Height, objList.Height, fixSub.Height });
            AssertStacked(property, objList, fixSub);
        }

        [Fact]
        public void CollapsingGivesTheOtherDefaultPanelItsMaximum_ExpandingSharesWhatItsMaximumLeaves()
        {
            ItiCollapsiblePanel lower = NewPanel(200, PanelState.Default);
            ItiCollapsiblePanel upper = NewPanel(300, PanelState.Default);
            NewBar(400, lower, upper);
            int title = upper.MinimumSize.Height;

            // Both open: they share min(400, 200 + 300); upper, last in priority, keeps 300.
            Assert.Equal(400 - (300 + 1), lower.Height);
            Assert.Equal(300, upper.Height);
            AssertStacked(upper, lower);

            upper.PanelState = PanelState.Collapsed;
            // Used height is now 200 + (title + 1): lower grows to its MaximumSize right under the title bar.
            Assert.Equal(title, upper.Height);
            Assert.Equal(200, lower.Height);
            AssertStacked(upper, lower);

            upper.PanelState = PanelState.Expanded;
            // An Expanded panel adds nothing to the used height (200): lower drops to its title
            // bar, and upper gets the rest.
            Assert.Equal(title, lower.Height);
            Assert.Equal(200 - (title + 1), upper.Height);
            AssertStacked(upper, lower);
        }

        private class ClickablePanel : ItiCollapsiblePanel
        {
            public void ClickAt(int x, int y)
            {
                OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
        }

        [Fact]
        public void TitleBarClick_TogglesAndReports_DialogButtonOnlyAsksForTheDialog()
        {
            ClickablePanel panel = new ClickablePanel();
            panel.Size = new Size(300, 200);
            int title = panel.MinimumSize.Height;
            int stateChanges = 0;
            int dialogRequests = 0;
            panel.PanelStateChanged += (s, e) => { Assert.Same(panel, e.CollapsiblePanel); stateChanges++; };
            panel.PanelClickShowDialogBtn += (s, e) => dialogRequests++;

            panel.ClickAt(10, title / 2);
            Assert.Equal(PanelState.Collapsed, panel.PanelState);
            Assert.Equal(title, panel.Height);

            panel.ClickAt(10, title / 2);
            Assert.Equal(PanelState.Expanded, panel.PanelState);
            Assert.Equal(200, panel.Height);

            // The dialog button sits left of the arrow, one title height wide; the content is inert.
            panel.ClickAt(300 - title - title / 2, title / 2);
            panel.ClickAt(10, title + 20);
            Assert.Equal(1, dialogRequests);
            Assert.Equal(2, stateChanges);
            Assert.Equal(PanelState.Expanded, panel.PanelState);
        }
    }
}
