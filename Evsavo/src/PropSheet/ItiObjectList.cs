using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Objects;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// The object list: every object of the page by name, in drawing order. Selecting in the
    /// list selects on the page; Restore brings the list in line with the page.
    /// </summary>
    internal partial class ItiObjectList : Form
    {
        #region コントロール
        public Panel panelContent;
        public ListBox listObjects;
        #endregion

        /// <summary>The objects behind the list items, index for index.</summary>
        private readonly List<ItiDrawObject> m_listShown = new List<ItiDrawObject>();
        private bool IsLoading;

        public ItiObjectList()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panelContent = new Panel();
            this.listObjects = new ListBox();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // listObjects
            // 
            this.listObjects.Dock = DockStyle.Fill;
            this.listObjects.IntegralHeight = false;
            this.listObjects.Name = "listObjects";
            this.listObjects.SelectionMode = SelectionMode.MultiExtended;
            this.listObjects.SelectedIndexChanged += new EventHandler(this.listObjects_SelectedIndexChanged);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.listObjects);
            this.panelContent.Dock = DockStyle.Fill;
            this.panelContent.Name = "panelContent";
            // 
            // ItiObjectList
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(300, 200);
            this.Controls.Add(this.panelContent);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "ItiObjectList";
            this.ShowInTaskbar = false;
            this.Text = "オブジェクトリスト";
            this.FormClosing += new FormClosingEventHandler(this.ItiObjectList_FormClosing);
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>Refills the list from the page and marks the selected objects.</summary>
        public void Restore()
        {
            MainFrame frame = ItiApp.MainFrame;
            IsLoading = true;
            try
            {
                listObjects.BeginUpdate();
                try
                {
                    listObjects.Items.Clear();
                    m_listShown.Clear();
                    if (frame != null && frame.Document != null)
                    {
                        foreach (ItiDrawObject o in frame.Document.m_listObjects)
                        {
                            m_listShown.Add(o);
                            listObjects.Items.Add(o.Name ?? "");
                        }
                    }
                }
                finally
                {
                    listObjects.EndUpdate();
                }
                // Items are selected once the list has them all.
                for (int i = 0; frame != null && frame.View != null && i < m_listShown.Count; i++)
                {
                    if (frame.View.SelctedObjectAll.Contains(m_listShown[i]))
                    {
                        try
                        {
                            listObjects.SetSelected(i, true);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            // Mono's list box marks the item, then fails to redraw the item that had
                            // the focus when none had: the selection stands.
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
            finally
            {
                IsLoading = false;
            }
            RefreshGhostVScrollBar();
        }

        /// <summary>
        /// Restores the list when the page's objects, their names or the selection are no longer
        /// what it shows (the frame calls this whenever it updates its commands).
        /// </summary>
        public void Sync()
        {
            MainFrame frame = ItiApp.MainFrame;
            if (frame == null || frame.Document == null || frame.View == null)
                return;
            List<ItiDrawObject> objects = frame.Document.m_listObjects;
            bool bSame = objects.Count == m_listShown.Count && listObjects.Items.Count == m_listShown.Count;
            for (int i = 0; bSame && i < objects.Count; i++)
            {
                bSame = objects[i] == m_listShown[i] && (objects[i].Name ?? "") == (string)listObjects.Items[i]
                    && frame.View.SelctedObjectAll.Contains(objects[i]) == listObjects.GetSelected(i);
            }
            if (!bSame)
                Restore();
        }

        /// <summary>Closing the window puts the list back into its panel.</summary>
        private void ItiObjectList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing || ItiApp.MainFrame == null)
                return;
            e.Cancel = true;
            ItiApp.MainFrame.ShowObjectListDialog(false);
        }

        /// <summary>Keeps the first selected item in sight after the panel changed size.</summary>
        public void RefreshGhostVScrollBar()
        {
            if (listObjects.SelectedIndices.Count > 0)
            {
                int n = listObjects.SelectedIndices[0];
                int nVisible = Math.Max(1, listObjects.ClientSize.Height / Math.Max(1, listObjects.ItemHeight));
                if (n < listObjects.TopIndex || n >= listObjects.TopIndex + nVisible)
                    listObjects.TopIndex = Math.Max(0, n - nVisible / 2);
            }
            listObjects.Invalidate();
        }

        private void listObjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            MainFrame frame = ItiApp.MainFrame;
            if (frame == null || frame.View == null)
                return;
            frame.View.ClearSelectObjectList(frame.Workspace, true);
            foreach (int n in listObjects.SelectedIndices)
            {
                if (n < m_listShown.Count && frame.Document.m_listObjects.Contains(m_listShown[n]))
                {
                    frame.View.SelctedObjectAll.Add(m_listShown[n]);
                    m_listShown[n].SetSelection = true;
                }
            }
            frame.Workspace.Invalidate();
            frame.ShowProperty();
            frame.UpdateToolStrip();
        }
    }
}
