/*
 * Tests the View, Setting and Help menus of the main frame: status bar, rulers, grid, guides,
 * panels, the settings dialog, About and menu tool tips. Each test starts its own frame, often on
 * a background image of a given size and resolution, and closes it in finally. Handlers are called
 * by name through Drive.Click, and private controls are read through Drive.Field. Where a click
 * opens a dialog, the click is wrapped in Drive.Answer, whose callback fills the dialog's controls
 * before it returns. Registry values the tests change are written back in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Evsavo.Tests
{
    public class ViewJobsTests
    {
        [Fact]
        public void TheStatusBarTheRulersAndTheGridTurnOnAndOff()
        {
            MainFrame frame = Drive.StartWithBackground(Drive.Image(300, 200, 100f, 100f, Color.White));
            try
            {
                ToolStripMenuItem menuStatus = Drive.Field<ToolStripMenuItem>(frame, "menuViewStatusBar");
                // The menu item's Checked state is set before its handler runs, and the test
                // expects the handler to follow that state. Unchecked hides the status bar and
                // stores false in the registry.
                menuStatus.Checked = false;
                Drive.Click(frame, "menuViewStatusBar_Click");
                Assert.False(Drive.Field<StatusStrip>(frame, "itiStatusBar").Visible);
                Assert.False(ItiRegistry.AutoValue.IsStatusBar);
                menuStatus.Checked = true;
                Drive.Click(frame, "menuViewStatusBar_Click");
                Assert.True(Drive.Field<StatusStrip>(frame, "itiStatusBar").Visible);

                // The ruler command toggles. Off collapses the ruler column and row of the layout
                // to 0 and hides all three rulers. On sets the column back to 20 and checks the
                // menu item.
                Drive.Click(frame, "menuViewRuler_Click");
                Assert.False(frame.Document.m_bIsRulerOn);
                Assert.Equal(0f, frame.LayoutPane.ColumnStyles[0].Width);
                Assert.Equal(0f, frame.LayoutPane.RowStyles[1].Height);
                Assert.False(frame.HorizontalRuler.Visible || frame.VerticalRuler.Visible || frame.OriginRuler.Visible);
                Drive.Click(frame, "menuViewRuler_Click");
                Assert.True(frame.Document.m_bIsRulerOn);
                Assert.Equal(20f, frame.LayoutPane.ColumnStyles[0].Width);
                Assert.True(frame.HorizontalRuler.Visible && frame.VerticalRuler.Visible && frame.OriginRuler.Visible);
                Assert.True(Drive.Field<ToolStripMenuItem>(frame, "menuViewRuler").Checked);

                Drive.Click(frame, "menuViewGrid_Click");
                Assert.True(frame.Document.m_bIsGridOn);
                Assert.True(Drive.Field<ToolStripMenuItem>(frame, "menuViewGrid").Checked);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void AGuideIsMadeInTheDocumentsUnitLockedSnappedAndDeleted()
        {
            // A 1000×800 image at 100 dpi across and 200 dpi down, so the two guide directions
            // convert with different resolutions.
            MainFrame frame = Drive.StartWithBackground(Drive.Image(1000, 800, 100f, 200f, Color.White));
            ItiEnumUnit unit = frame._iti6document.m_enumUnit;
            try
            {
                // The document's unit is set to cm here and restored in finally.
                frame._iti6document.m_enumUnit = ItiEnumUnit.cm;
                // The only numeric box in the guide dialog receives the position; the callback
                // answers the dialog that the click opens.
                using (Drive.Answer(f => Drive.Find<NumericUpDown>(f, n => true).Value = 5m))
                    Drive.Click(frame, "menuViewNewGuide_Click");
                // A vertical guide 5 cm from the left edge: 5 / 2.54 inch at 100 dpi.
                Assert.Equal(196.85f, Assert.Single(frame.Document.m_listVGuide), 1);
                using (Drive.Answer(f =>
                {
                    ((CreateGuide)f).radioButtonHorizontal.Checked = true;
                    Drive.Find<NumericUpDown>(f, n => true).Value = 2.54m;
                }))
                    Drive.Click(frame, "menuViewNewGuide_Click");
                // The vertical resolution counts for a horizontal guide.
                Assert.Equal(200f, Assert.Single(frame.Document.m_listHGuide), 1);
                Assert.True(frame.Document.m_bIsGuideOn);

                Drive.Click(frame, "menuViewLockGuide_Click");
                Assert.True(frame.Document.m_bLockGuid);
                Drive.Field<ToolStripMenuItem>(frame, "menuViewGuideSnap").Checked = true;
                Drive.Click(frame, "menuViewGuideSnap_Click");
                Assert.True(frame.Document.m_bIsSnapeToGuide);

                // Deleting every guide also turns off snapping and disables the delete command,
                // since no guide is left.
                Drive.Click(frame, "menuViewDeleteAllGuide_Click");
                Assert.Empty(frame.Document.m_listVGuide);
                Assert.Empty(frame.Document.m_listHGuide);
                Assert.False(frame.Document.m_bIsSnapeToGuide);
                Assert.False(Drive.Field<ToolStripMenuItem>(frame, "menuViewDeleteAllGuide").Enabled);
            }
            finally
            {
                frame._iti6document.m_enumUnit = unit;
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void TheLeftPanelTogglesAndTheLayoutResets()
        {
            MainFrame frame = TestApp.Start();
            SplitContainer view = Drive.Field<SplitContainer>(frame, "splitContainerView");
            try
            {
                // Hiding the object property panel collapses the left split panel and unchecks the
                // menu item; the splitter click brings the panel back.
                Drive.Click(frame, "menuViewObjectProperty_Click");
                Assert.True(view.Panel1Collapsed);
                Assert.False(Drive.Field<ToolStripMenuItem>(frame, "menuViewObjectProperty").Checked);
                Drive.Click(frame, "horzSpliterAll_Click");
                Assert.False(view.Panel1Collapsed);

                // The panel and status bar are hidden by hand, so the reset is seen to restore
                // both, set the registry flags and leave the table pane collapsed.
                view.Panel1Collapsed = true;
                Drive.Field<StatusStrip>(frame, "itiStatusBar").Visible = false;
                Drive.Click(frame, "menuViewResetToolbar_Click");
                Assert.False(view.Panel1Collapsed);
                Assert.True(Drive.Field<StatusStrip>(frame, "itiStatusBar").Visible);
                Assert.True(ItiRegistry.AutoValue.IsStatusBar && ItiRegistry.AutoValue.IsObjectTBar);
                Assert.True(frame.ContainerAll.Panel2Collapsed);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void TheTablePanesPlaceIsKeptForTheNextRun()
        {
            int nDistance = ItiRegistry.AutoValue.SplitterDistance;
            MainFrame frame = TestApp.Start();
            try
            {
                // The table pane is opened first, so its splitter distance applies.
                frame.ContainerAll.Panel2Collapsed = false;
                frame.ContainerAll.SplitterDistance = 300;
                // Storing writes 300 to the registry. After the distance is moved to 200, loading
                // puts it back to 300. The registry value from before the test is restored in
                // finally.
                frame.StoreToolbarLocation();
                Assert.Equal(300, ItiRegistry.AutoValue.SplitterDistance);
                frame.ContainerAll.SplitterDistance = 200;
                frame.LoadToolbarLocation();
                Assert.Equal(300, frame.ContainerAll.SplitterDistance);
            }
            finally
            {
                TestApp.Close(frame);
                ItiRegistry.AutoValue.SplitterDistance = nDistance;
            }
        }

        [Fact]
        public void TheSettingsAreStoredForTheProgramAndTheDocument()
        {
            bool bPaperScale = ItiRegistry.Default.ShowPaperScale;
            bool bStartUp = ItiRegistry.AutoValue.ShowStartUpDialog;
            int nMin = ItiRegistry.Default.DefaultFontSizeMin;
            int nMax = ItiRegistry.Default.DefaultFontSizeMax;
            MainFrame frame = TestApp.Start();
            try
            {
                using (Drive.Answer(f =>
                {
                    // Font size limits are entered the wrong way round, 40 as minimum and 8 as
                    // maximum, and are expected to be stored swapped as 8 and 40.
                    Drive.Find<CheckBox>(f, c => c.Name == "chkShowPaperScale").Checked = !bPaperScale;
                    Drive.Find<CheckBox>(f, c => c.Name == "chkShowStartUpDialog").Checked = false;
                    Drive.Find<NumericUpDown>(f, c => c.Name == "numFontSizeMin").Value = 40;
                    Drive.Find<NumericUpDown>(f, c => c.Name == "numFontSizeMax").Value = 8;
                    Drive.Find<ComboBox>(f, c => c.Name == "cmbUnit").SelectedIndex = (int)ItiEnumUnit.inch;
                    // A grid width of 25 changes only the width; the grid's height stays at 10.
                    Drive.Find<NumericUpDown>(f, c => c.Name == "numGridWidth").Value = 25;
                    Drive.Find<CheckBox>(f, c => c.Name == "chkGridOnTop").Checked = true;
                }))
                    Drive.Click(frame, "menuSettingDefaultProperty_Click");
                // Program-wide values land in ItiRegistry; the unit and the grid go to the
                // document, which is then marked modified.
                Assert.Equal(!bPaperScale, ItiRegistry.Default.ShowPaperScale);
                Assert.False(ItiRegistry.AutoValue.ShowStartUpDialog);
                Assert.Equal(8, ItiRegistry.Default.DefaultFontSizeMin);
                Assert.Equal(40, ItiRegistry.Default.DefaultFontSizeMax);
                Assert.Equal(ItiEnumUnit.inch, frame._iti6document.m_enumUnit);
                Assert.Equal(new SizeF(25f, 10f), frame._iti6document.m_ptGridSize);
                Assert.True(frame._iti6document.m_bIsGridOnTopOfObject);
                Assert.True(frame._iti6document.IsModified);

                // The property panel's title strip opens the same dialog; Cancel keeps all.
                bool bSeen = false;
                // The second argument false is expected to close the dialog without applying it,
                // so the unit set above stays inch.
                using (Drive.Answer(f => bSeen = f is ItiSettingDialog, false))
                    Drive.Click(frame, "menuStripTitlebarProperty_Click");
                Assert.True(bSeen);
                Assert.Equal(ItiEnumUnit.inch, frame._iti6document.m_enumUnit);
            }
            finally
            {
                ItiRegistry.Default.ShowPaperScale = bPaperScale;
                ItiRegistry.AutoValue.ShowStartUpDialog = bStartUp;
                ItiRegistry.Default.DefaultFontSizeMin = nMin;
                ItiRegistry.Default.DefaultFontSizeMax = nMax;
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void TheSettingsDoNotOpenWhileTheHandToolIsHeld()
        {
            MainFrame frame = Drive.StartWithBackground(Drive.Image(300, 200, 100f, 100f, Color.White));
            try
            {
                // The hand tool toggles. While it is held, the settings command is disabled and
                // calling its handler opens no form. The second click in finally releases it.
                Drive.Click(frame, "contextHold_Click");
                Assert.False(Drive.Field<ToolStripMenuItem>(frame, "menuSettingDefaultProperty").Enabled);
                int nForms = Application.OpenForms.Count;
                Drive.Click(frame, "menuSettingDefaultProperty_Click");
                Assert.Equal(nForms, Application.OpenForms.Count);
            }
            finally
            {
                Drive.Click(frame, "contextHold_Click");
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void AboutNamesTheProgramAndItsVersionAndMissingHelpIsOnlyLogged()
        {
            MainFrame frame = TestApp.Start();
            try
            {
                List<string> texts = new List<string>();
                // Collects the text of every label directly on the About dialog, which must
                // include the program name and the assembly version after バージョン.
                using (Drive.Answer(f => { foreach (Control c in f.Controls) if (c is Label) texts.Add(c.Text); }))
                    Drive.Click(frame, "menuHelpAbout_Click");
                Assert.Contains("Evsavo", texts);
                Assert.Contains("バージョン " + typeof(MainFrame).Assembly.GetName().Version, texts);

                int nForms = Application.OpenForms.Count;
                // With no help available, searching help or opening the tutorial is expected to
                // open no form.
                Drive.Click(frame, "menuHelpSearch_Click");
                Drive.Click(frame, "menuHelpTutorial_Click");
                Assert.Equal(nForms, Application.OpenForms.Count);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void AMenusToolTipShowsInTheStatusBarWhileItIsSelected()
        {
            MainFrame frame = TestApp.Start();
            try
            {
                ToolStripMenuItem menuView = Drive.Field<ToolStripMenuItem>(frame, "menuView");
                ToolStripMenuItem item = Drive.Field<ToolStripMenuItem>(frame, "menuViewRuler");
                // The drop-down is opened and the item selected, because the tool tip is shown
                // only for a selected item.
                menuView.ShowDropDown();
                item.Select();
                using (Bitmap bmp = new Bitmap(10, 10))
                using (Graphics g = Graphics.FromImage(bmp))
                    Drive.Call(frame, "menuToolTipShow", item, new PaintEventArgs(g, Rectangle.Empty));
                ToolStripStatusLabel help = Drive.Field<ToolStripStatusLabel>(frame, "statusHelp");
                Assert.Equal(item.ToolTipText, help.Text);
                // The normal handler clears the help text to an empty string.
                Drive.Call(frame, "ShowTooltipsNormal", item, EventArgs.Empty);
                Assert.Equal("", help.Text);
                menuView.HideDropDown();
            }
            finally
            {
                TestApp.Close(frame);
            }
        }
    }
}
