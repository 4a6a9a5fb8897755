/*
 * A tool window listing every text object of the current page, group members included, with a
 * read-only name column and an editable text column. Restore rebuilds the rows and m_listShown
 * together, so row i stands for m_listShown[i]. Sync compares the page with both and rebuilds only
 * on a difference. An edited text is written back with an undo step, and the area the object
 * covered before and after is repainted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// 文字オブジェクト入力データ一覧: every text object of the page with its name and text.
    /// Editing a text in the list changes the object.
    /// </summary>
    internal partial class DlgViewRectObject : Form
    {
        #region コントロール
        public DataGridView gridRects;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colText;
        #endregion

        /// <summary>The text objects behind the rows, row for row.</summary>
        private readonly List<ItiRect> m_listShown = new List<ItiRect>();
        /// <summary>
        /// Set while Restore fills the grid; CellEndEdit ignores edits while it is set.
        /// </summary>
        private bool IsLoading;

        public DlgViewRectObject()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.gridRects = new DataGridView();
            this.colName = new DataGridViewTextBoxColumn();
            this.colText = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridRects)).BeginInit();
            this.SuspendLayout();
            // 
            // colName
            // 
            this.colName.HeaderText = "名前";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 120;
            // 
            // colText
            // 
            this.colText.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colText.HeaderText = "入力データ";
            this.colText.Name = "colText";
            // 
            // gridRects
            // 
            this.gridRects.AllowUserToAddRows = false;
            this.gridRects.AllowUserToDeleteRows = false;
            this.gridRects.Columns.AddRange(new DataGridViewColumn[] { this.colName, this.colText });
            this.gridRects.Dock = DockStyle.Fill;
            this.gridRects.Name = "gridRects";
            this.gridRects.RowHeadersVisible = false;
            this.gridRects.CellEndEdit += new DataGridViewCellEventHandler(this.gridRects_CellEndEdit);
            // 
            // DlgViewRectObject
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(420, 320);
            this.Controls.Add(this.gridRects);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "DlgViewRectObject";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "文字オブジェクト入力データ一覧";
            this.Shown += new EventHandler(this.DlgViewRectObject_Shown);
            this.FormClosed += new FormClosedEventHandler(this.DlgViewRectObject_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridRects)).EndInit();
            this.ResumeLayout(false);
        }

        private void DlgViewRectObject_Shown(object sender, EventArgs e)
        {
            Restore();
        }

        /// <summary>The frame's menu item shows whether the window is open.</summary>
        private void DlgViewRectObject_FormClosed(object sender, FormClosedEventArgs e)
        {
            MainFrame frame = ItiApp.MainFrame;
            // Only the window the frame still holds is cleared, so closing an older instance does
            // not drop the frame's current one.
            if (frame == null || frame.form_view_text_object != this)
                return;
            frame.form_view_text_object = null;
            frame.UpdateToolStrip();
        }

        /// <summary>
        /// Restores the list when the page's text objects, their names or texts are no longer
        /// what it shows; not while a text is being edited in it.
        /// </summary>
        public void Sync()
        {
            // Skipping while a cell is in edit mode keeps a rebuild from throwing away what the
            // user is typing.
            if (ItiApp.MainFrame == null || ItiApp.MainFrame.Document == null || gridRects.IsCurrentCellInEditMode)
                return;
            List<ItiRect> rects = new List<ItiRect>();
            CollectRects(ItiApp.MainFrame.Document.m_listObjects, rects);
            // Both counts are compared so that the indexing below stays within the rows and the
            // shown list.
            bool bSame = rects.Count == m_listShown.Count && gridRects.Rows.Count == rects.Count;
            for (int i = 0; bSame && i < rects.Count; i++)
            {
                // Objects are compared by reference. A null name or text counts as empty, as
                // Convert.ToString turns a null cell into an empty string.
                bSame = rects[i] == m_listShown[i] && Convert.ToString(gridRects.Rows[i].Cells[0].Value) == (rects[i].Name ?? "")
                    && Convert.ToString(gridRects.Rows[i].Cells[1].Value) == (rects[i].Text ?? "");
            }
            if (!bSame)
                Restore();
        }

        /// <summary>The text objects of the page, group members included, in list order.</summary>
        private static void CollectRects(IEnumerable<ItiDrawObject> objects, List<ItiRect> list)
        {
            foreach (ItiDrawObject o in objects)
            {
                if (o is ItiRect)
                    list.Add((ItiRect)o);
                else if (o is ItiGroup)
                    CollectRects(((ItiGroup)o).m_listGroupObject, list);
            }
        }

        /// <summary>Refills the list from the current page.</summary>
        public void Restore()
        {
            IsLoading = true;
            try
            {
                // Both lists are cleared before the null check, so a missing document leaves an
                // empty list rather than stale rows.
                gridRects.Rows.Clear();
                m_listShown.Clear();
                if (ItiApp.MainFrame == null || ItiApp.MainFrame.Document == null)
                    return;
                CollectRects(ItiApp.MainFrame.Document.m_listObjects, m_listShown);
                foreach (ItiRect r in m_listShown)
                {
                    gridRects.Rows.Add(r.Name, r.Text);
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
        }

        private void gridRects_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (IsLoading || e.RowIndex < 0 || e.RowIndex >= m_listShown.Count || e.ColumnIndex != colText.Index)
                return;
            ItiRect r = m_listShown[e.RowIndex];
            // An unchanged text returns here, with no undo step and no repaint.
            string strText = Convert.ToString(gridRects.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) ?? "";
            if (strText == (r.Text ?? ""))
                return;
            ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
            // The old clip region is taken before the text changes and united with the new one, so
            // a text that shrinks leaves no trace of its larger outline.
            Region region = r.ClipRegion();
            r.Text = strText;
            r.Refresh();
            region.Union(r.ClipRegion());
            ItiApp.MainFrame.Workspace.Invalidate(region);
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.RefreshProperty();
        }
    }
}
