/*
 * Shows a start-up form with actions to open a document, load an image from a file or a scanner,
 * choose a scanner device, and reopen a recent file. Form_Load sets the tooltips and reads the
 * chosen device name from SelectedTwain.dat under ItiApp.WorkPath. It then calls UpdateControls,
 * which builds one history label per registry entry and sets the "don't show again" box. Clicks on
 * the action and history labels hand a request code and a path to the main window. The
 * device-choice label instead runs the device selection itself and refreshes the device name.
 * m_strRecentFiles and lbl_No must stay in step, because each history label finds its path through
 * the reversed index Count-1-i.
 */
namespace Evsavo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;


    /// <summary>
    /// Start-up window. Every choice, including closing it, is passed to
    /// ItiApp.MainFrame.ProcessReqireOfStartUpDlg together with bFirstShown.
    /// </summary>
    public class StartUpDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds toolTip1, which is created with this container, so Dispose releases it together
        /// with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblItiproOpen;
        private System.Windows.Forms.Label lblImageFromScanner;
        public System.Windows.Forms.CheckBox chkShowNext;
        private System.Windows.Forms.Label lblImageFromFile;
        private System.Windows.Forms.TableLayoutPanel tblHistory;
        private System.Windows.Forms.Label lblTwain;
        private System.Windows.Forms.Label lblTwainSetting;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Starts false. chkShowNext_CheckedChanged toggles it, and its current value goes with
        /// every request this form sends to the main window.
        /// </summary>
        public bool bFirstShown;
        /// <summary>
        /// History labels. Label i shows entry Count-1-i of m_strRecentFiles, so the list is
        /// displayed in reverse order.
        /// </summary>
        private System.Windows.Forms.Label[] lbl_No;

        /// <summary>
        /// Disposes the designer container before the base form, which releases toolTip1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. The action labels have no text and show their state only
        /// through images; each gets a Click handler plus four mouse handlers that swap those
        /// images. tblHistory gets 8 rows of 22 units, 176 in all, inside a height of 196; its
        /// labels are added later by UpdateControls.
        /// </summary>
        private void InitializeComponent()
        {
                this.components = new System.ComponentModel.Container();
                this.lblItiproOpen = new System.Windows.Forms.Label();
                this.lblImageFromScanner = new System.Windows.Forms.Label();
                this.lblImageFromFile = new System.Windows.Forms.Label();
                this.tblHistory = new System.Windows.Forms.TableLayoutPanel();
                this.chkShowNext = new System.Windows.Forms.CheckBox();
                this.lblTwain = new System.Windows.Forms.Label();
                this.lblTwainSetting = new System.Windows.Forms.Label();
                this.groupBox1 = new System.Windows.Forms.GroupBox();
                this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
                this.groupBox1.SuspendLayout();
                this.SuspendLayout();
                // 
                // lblItiproOpen
                // 
                this.lblItiproOpen.BackColor = System.Drawing.Color.Transparent;
                this.lblItiproOpen.Cursor = System.Windows.Forms.Cursors.Hand;
                this.lblItiproOpen.Font = new System.Drawing.Font("Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.lblItiproOpen.Image = global::Evsavo.Properties.Resources.FileOpen_00;
                this.lblItiproOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.lblItiproOpen.Location = new System.Drawing.Point(14, 55);
                this.lblItiproOpen.Name = "lblItiproOpen";
                this.lblItiproOpen.Size = new System.Drawing.Size(203, 62);
                this.lblItiproOpen.TabIndex = 0;
                this.lblItiproOpen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.lblItiproOpen.Click += new System.EventHandler(lblItiproOpen_Click);
                this.lblItiproOpen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblItiproOpen_MouseDown);
                this.lblItiproOpen.MouseLeave += new System.EventHandler(this.lblItiproOpen_MouseLeave);
                this.lblItiproOpen.MouseHover += new System.EventHandler(lblItiproOpen_MouseHover);
                this.lblItiproOpen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblItiproOpen_MouseUp);
                // 
                // lblImageFromScanner
                // 
                this.lblImageFromScanner.BackColor = System.Drawing.Color.Transparent;
                this.lblImageFromScanner.Cursor = System.Windows.Forms.Cursors.Hand;
                this.lblImageFromScanner.Font = new System.Drawing.Font("Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.lblImageFromScanner.Image = global::Evsavo.Properties.Resources.Scanner_00;
                this.lblImageFromScanner.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.lblImageFromScanner.Location = new System.Drawing.Point(255, 55);
                this.lblImageFromScanner.Name = "lblImageFromScanner";
                this.lblImageFromScanner.Size = new System.Drawing.Size(203, 62);
                this.lblImageFromScanner.TabIndex = 0;
                this.lblImageFromScanner.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.lblImageFromScanner.Click += new System.EventHandler(this.lblImageFromScanner_Click);
                this.lblImageFromScanner.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblImageFromScanner_MouseDown);
                this.lblImageFromScanner.MouseLeave += new System.EventHandler(this.lblImageFromScanner_MouseLeave);
                this.lblImageFromScanner.MouseHover += new System.EventHandler(lblImageFromScanner_MouseHover);
                this.lblImageFromScanner.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblImageFromScanner_MouseUp);
                // 
                // lblImageFromFile
                // 
                this.lblImageFromFile.BackColor = System.Drawing.Color.Transparent;
                this.lblImageFromFile.Cursor = System.Windows.Forms.Cursors.Hand;
                this.lblImageFromFile.Font = new System.Drawing.Font("Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.lblImageFromFile.Image = global::Evsavo.Properties.Resources.Bitmap_00;
                this.lblImageFromFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.lblImageFromFile.Location = new System.Drawing.Point(255, 210);
                this.lblImageFromFile.Name = "lblImageFromFile";
                this.lblImageFromFile.Size = new System.Drawing.Size(203, 64);
                this.lblImageFromFile.TabIndex = 0;
                this.lblImageFromFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.lblImageFromFile.Click += new System.EventHandler(this.lblImageFromFile_Click);
                this.lblImageFromFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblImageFromFile_MouseDown);
                this.lblImageFromFile.MouseLeave += new System.EventHandler(this.lblImageFromFile_MouseLeave);
                this.lblImageFromFile.MouseHover += new System.EventHandler(lblImageFromFile_MouseHover);
                this.lblImageFromFile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblImageFromFile_MouseUp);
                // 
                // tblHistory
                // 
                this.tblHistory.BackColor = System.Drawing.Color.Transparent;
                this.tblHistory.ColumnCount = 1;
                this.tblHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.tblHistory.Location = new System.Drawing.Point(2, 10);
                this.tblHistory.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
                this.tblHistory.Name = "tblHistory";
                this.tblHistory.RowCount = 8;
                this.tblHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
                this.tblHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
                this.tblHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
                this.tblHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
                this.tblHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
                this.tblHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
                this.tblHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
                this.tblHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
                this.tblHistory.Size = new System.Drawing.Size(195, 196);
                this.tblHistory.TabIndex = 0;
                // 
                // chkShowNext
                // 
                this.chkShowNext.AutoSize = true;
                this.chkShowNext.BackColor = System.Drawing.Color.Transparent;
                this.chkShowNext.Location = new System.Drawing.Point(334, 341);
                this.chkShowNext.Name = "chkShowNext";
                this.chkShowNext.Size = new System.Drawing.Size(121, 17);
                this.chkShowNext.TabIndex = 7;
                this.chkShowNext.Text = "次回から表示しない";
                this.chkShowNext.UseVisualStyleBackColor = false;
                this.chkShowNext.CheckedChanged += new System.EventHandler(this.chkShowNext_CheckedChanged);
                // 
                // lblTwain
                // 
                this.lblTwain.AutoSize = true;
                this.lblTwain.BackColor = System.Drawing.Color.Transparent;
                this.lblTwain.Location = new System.Drawing.Point(255, 153);
                this.lblTwain.Name = "lblTwain";
                this.lblTwain.Size = new System.Drawing.Size(132, 13);
                this.lblTwain.TabIndex = 8;
                this.lblTwain.Text = "機器が選択されていません";
                // 
                // lblTwainSetting
                // 
                this.lblTwainSetting.BackColor = System.Drawing.Color.Transparent;
                this.lblTwainSetting.Cursor = System.Windows.Forms.Cursors.Hand;
                this.lblTwainSetting.Font = new System.Drawing.Font("Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.lblTwainSetting.Image = global::Evsavo.Properties.Resources.TWAIN_00;
                this.lblTwainSetting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.lblTwainSetting.Location = new System.Drawing.Point(315, 174);
                this.lblTwainSetting.Name = "lblTwainSetting";
                this.lblTwainSetting.Size = new System.Drawing.Size(145, 25);
                this.lblTwainSetting.TabIndex = 0;
                this.lblTwainSetting.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.lblTwainSetting.Click += new System.EventHandler(this.lblTwainSetting_Click);
                this.lblTwainSetting.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTwainSetting_MouseDown);
                this.lblTwainSetting.MouseLeave += new System.EventHandler(this.lblTwainSetting_MouseLeave);
                this.lblTwainSetting.MouseHover += new System.EventHandler(lblTwainSetting_MouseHover);
                this.lblTwainSetting.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblTwainSetting_MouseUp);
                // 
                // groupBox1
                // 
                this.groupBox1.BackColor = System.Drawing.Color.Transparent;
                this.groupBox1.Controls.Add(this.tblHistory);
                this.groupBox1.Location = new System.Drawing.Point(17, 143);
                this.groupBox1.Name = "groupBox1";
                this.groupBox1.Size = new System.Drawing.Size(200, 210);
                this.groupBox1.TabIndex = 9;
                this.groupBox1.TabStop = false;
                // 
                // toolTip1
                // 
                toolTip1.AutoPopDelay = 5000;
                toolTip1.InitialDelay = 100;
                toolTip1.ReshowDelay = 500;
                toolTip1.ShowAlways = true;
                // 
                // StartUpDialog
                // 
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                this.BackgroundImage = global::Evsavo.Properties.Resources.StartupDialogBack;
                this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                this.ClientSize = new System.Drawing.Size(480, 380);
                this.Controls.Add(this.groupBox1);
                this.Controls.Add(this.lblTwain);
                this.Controls.Add(this.chkShowNext);
                this.Controls.Add(this.lblItiproOpen);
                this.Controls.Add(this.lblTwainSetting);
                this.Controls.Add(this.lblImageFromScanner);
                this.Controls.Add(this.lblImageFromFile);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "StartUpDialog";
                this.ShowIcon = false;
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = "スタートウィンドウ";
                this.Load += new System.EventHandler(this.Form_Load);
                this.groupBox1.ResumeLayout(false);
                this.ResumeLayout(false);
                this.PerformLayout();

        }
        /// <summary>
        /// Copy of the registry recent-file list in registry order. UpdateControls refills it, and
        /// the label indexes count back from its end.
        /// </summary>
        public System.Collections.Generic.List<string> m_strRecentFiles = new System.Collections.Generic.List<string>();
        public StartUpDialog()
        {
            // Must come first: every field used below and by the font reset is created here.
            this.InitializeComponent();
            // Runs after InitializeComponent so it acts on the controls created there.
            MainClasses.EvsavoLib.ResetControlFont(this);
        }
        private void chkShowNext_CheckedChanged(object sender, System.EventArgs e)
        {
            // The registry keeps the inverse of the box, so checked means the dialog is not shown
            // at start-up.
            ItiRegistry.AutoValue.ShowStartUpDialog = !this.chkShowNext.Checked;

            // This runs whenever Checked actually changes, including the assignment at the end of
            // UpdateControls. Each such change flips bFirstShown and writes the registry.
            this.bFirstShown = !this.bFirstShown;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// Order matters here: tooltips and the tool strip first, then the device name, then
        /// UpdateControls. UpdateControls sets chkShowNext.Checked, which can raise
        /// chkShowNext_CheckedChanged while the form is loading.
        /// </summary>
        private void Form_Load(object sender, System.EventArgs e)
        {
            this.toolTip1.SetToolTip(this.lblItiproOpen, Properties.Resources.TipFileOpen);
            this.toolTip1.SetToolTip(this.lblImageFromFile, Properties.Resources.TipImageOpen);
            this.toolTip1.SetToolTip(this.lblImageFromScanner, Properties.Resources.TipScannerRead);
            this.toolTip1.SetToolTip(this.lblTwainSetting, Properties.Resources.TipTwainSetting);
            this.toolTip1.SetToolTip(this.chkShowNext, Properties.Resources.TipShowNext);

            ItiApp.MainFrame.UpdateToolStrip();

            try
            {
                // The return value is not used here. Any exception from this call also ends in the
                // catch below.
                ItiDocument.GetTwainState();

                // The path is joined by plain concatenation, so WorkPath must already end with a
                // directory separator.
                StreamReader r = File.OpenText(ItiApp.WorkPath + "SelectedTwain.dat");
                string s = r.ReadLine();

                // The first line "NONE" means no device. An empty file makes ReadLine return null,
                // and the resulting exception falls to the catch, which shows the default text.
                if (s.CompareTo("NONE") == 0) { this.lblTwain.Text = "機器が選択されていません"; }
                else { this.lblTwain.Text = s; }
                r.Close();
            }
            catch (System.Exception)
            {
                // Any failure, including a missing SelectedTwain.dat, leaves the default text in
                // place.
                this.lblTwain.Text = "機器が選択されていません";
            }
            // Runs on every load, so the history always reflects the registry list as it stands
            // when the form opens.
            this.UpdateControls();
        }

        public void UpdateMode(int mode)
        {
            // Modes 0 and 1 set the same state. Any other value leaves the controls unchanged.
            if (mode == 0)
            {
                this.lblItiproOpen.Enabled = true;
                this.tblHistory.Enabled = true;
            }
            else if (mode == 1)
            {
                this.lblItiproOpen.Enabled = true;
                this.tblHistory.Enabled = true;
            }
        }

        /// <summary>
        /// Can be called again at any time: it clears and reloads the list, rebuilds all history
        /// labels and re-syncs the check box. With an empty registry list the array has length 0
        /// and the table stays empty.
        /// </summary>
        public void UpdateControls()
        {
            this.m_strRecentFiles.Clear();
            // Copies the entries into a separate list, so a later change to the registry list does
            // not shift the label indexes until the next rebuild.
            foreach (string s in ItiRegistry.AutoValue.RecentFileList)
            {
                this.m_strRecentFiles.Add(s);
            }

            int nLblIndex;

            // ラベルアレイクリア
            if (this.lbl_No != null)
            {
                // Old labels must leave the table before the array is replaced. Otherwise the
                // rebuilt labels would be added beside them.
                for (nLblIndex = 0; nLblIndex < this.lbl_No.Length; nLblIndex++)
                {
                    this.tblHistory.Controls.Remove(this.lbl_No[nLblIndex]);
                }
                this.lbl_No = null;
            }

            // ラベルアレイ再生成
            this.lbl_No = new System.Windows.Forms.Label[this.m_strRecentFiles.Count];

            // ツールチップ Add Labels in Tabretable.
            System.Windows.Forms.ToolTip historyToolTip = new System.Windows.Forms.ToolTip();
            historyToolTip.AutoPopDelay = 5000;
            historyToolTip.InitialDelay = 100;
            historyToolTip.ReshowDelay = 500;
            historyToolTip.ShowAlways = true;
            // ラベル生成
            for (nLblIndex = 0; nLblIndex <this.m_strRecentFiles.Count; nLblIndex++)
            {
                this.lbl_No[nLblIndex] = new System.Windows.Forms.Label();
                this.lbl_No[nLblIndex].Dock = System.Windows.Forms.DockStyle.None;
                // With mnemonics on, an ampersand in a file name is taken as an access-key prefix
                // and is not displayed as typed.
                this.lbl_No[nLblIndex].UseMnemonic = true;
                this.lbl_No[nLblIndex].AutoSize = true;
                // Reverse mapping: with entries [a, b, c], label 0 shows c as "1.c".
                // lblRecentFile_Click must use the same Count-1-i formula.
                string s = this.m_strRecentFiles[this.m_strRecentFiles.Count - 1 - nLblIndex];

                // Keeps only the part after the last backslash, so "C:\\doc\\x.iti" shows as
                // "x.iti". A path with no backslash gives LastIndexOf -1 and is kept whole.
                s = s.Substring(s.LastIndexOf("\\") + 1, s.Length - s.LastIndexOf("\\") - 1);
                // Numbering starts at 1, so the newest entry shows as "1.x.iti", the next as
                // "2.…".
                this.lbl_No[nLblIndex].Text = Convert.ToString(nLblIndex + 1) + "." + s;
                this.lbl_No[nLblIndex].Cursor = Cursors.Hand;
                this.lbl_No[nLblIndex].Visible = true;
                this.lbl_No[nLblIndex].Click += new System.EventHandler(this.lblRecentFile_Click);
                // Column 0, row nLblIndex: label i sits in row i of the single-column table.
                this.tblHistory.Controls.Add(this.lbl_No[nLblIndex], 0, nLblIndex);
                // The tooltip shows the full path, while the label text shows only the file name.
                historyToolTip.SetToolTip(this.lbl_No[nLblIndex], this.m_strRecentFiles[this.m_strRecentFiles.Count - 1 - nLblIndex]);
            }

            // Assigning Checked raises CheckedChanged only when the value differs, so an unchanged
            // setting does not flip bFirstShown.
            this.chkShowNext.Checked = !ItiRegistry.AutoValue.ShowStartUpDialog;
        }

        /// <summary>
        /// Finds the clicked label by a linear search of lbl_No. A sender that is not in the array
        /// falls through and does nothing.
        /// </summary>
        private void lblRecentFile_Click(object sender, System.EventArgs e)
        {
            int i = 0;

            for (i = 0; i < this.lbl_No.Length; i++)
            {
                if (this.lbl_No[i] == (System.Windows.Forms.Label)sender)
                {
                    // Uses the same reversed index as UpdateControls to find the full path behind
                    // the clicked label.
                    if (!File.Exists(this.m_strRecentFiles[this.m_strRecentFiles.Count - 1 - i]))
                    {
                        MessageBox.Show(string.Format(Properties.Resources.FileNoFile, this.m_strRecentFiles[this.m_strRecentFiles.Count - 1 - i]), Application.ProductName);
                        // Removes the entry from the registry list by its path value, not by
                        // position.
                        ItiRegistry.AutoValue.RecentFileList.Remove(this.m_strRecentFiles[this.m_strRecentFiles.Count - 1 - i]);
                        // Rebuilds the labels from the registry, which drops the missing entry
                        // from both the list and the table.
                        this.UpdateControls();
                        ItiApp.MainFrame.UpdateRecentFileList("");
                        return;
                    }
                    // The file exists: its full path goes to the main window as a file-open
                    // request.
                    ItiApp.MainFrame.ProcessReqireOfStartUpDlg(ItiStartUpReqire.FileOpen, this.m_strRecentFiles[this.m_strRecentFiles.Count - 1 - i],this.bFirstShown); 
                    return;
                }
            }
        }

        private void lblItiproOpen_Click(object sender, System.EventArgs e)
        {
            // Passes an empty path, whereas the history labels pass the full path of a file.
            ItiApp.MainFrame.ProcessReqireOfStartUpDlg(ItiStartUpReqire.FileOpen,"",this.bFirstShown); 
        }
        /// <summary>
        /// Same pattern as lblItiproOpen_Click, with an empty path and the image-from-file request
        /// code.
        /// </summary>
        private void lblImageFromFile_Click(object sender, System.EventArgs e)
        {
            ItiApp.MainFrame.ProcessReqireOfStartUpDlg(ItiStartUpReqire.ImageFromFile, "",this.bFirstShown); 
        }

        private void lblImageFromScanner_Click(object sender, System.EventArgs e)
        {
            // Both the dialog and the main window are disabled before the request. Nothing in this
            // method enables them again.
            this.Enabled = false;
            ItiApp.MainFrame.Enabled = false;

            ItiApp.MainFrame.ProcessReqireOfStartUpDlg(ItiStartUpReqire.ImageFromScanner, "",this.bFirstShown);
        }

        /// <summary>
        /// Escape closes the form, but the key is still passed to the base, and its return value is
        /// what this method reports.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                // Closing here leads to OnClosed, which reports ClosedByUser to the main window.
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Raised for every close, including Escape, after base handlers have run.
            ItiApp.MainFrame.ProcessReqireOfStartUpDlg(ItiStartUpReqire.ClosedByUser, "", this.bFirstShown);
        }

        private void lblTwainSetting_Click(object sender, System.EventArgs e)
        {
            // Blocks clicks while the device selection runs. The catch swallows errors, so the
            // re-enable at the end is reached on both paths.
            this.Enabled = false;

            try
            {
                // The form's window handle is passed to the selection call. When it returns false,
                // nothing in this block runs and the device label keeps its old text.
                if (ItiDocument.SelectTwain(Handle))
                {
                    // Any state other than 3 is reported as a read failure, but the device label
                    // is still refreshed below.
                    if (ItiDocument.GetTwainState() != 3)
                    {
                        MessageBox.Show("スキャナからの読み取りができませんでした。スキャナの接続を確認してください。", Application.ProductName);
                    }

                    // Reads the same file and applies the same "NONE" rule as Form_Load, so both
                    // places show a device name the same way.
                    StreamReader r = File.OpenText(ItiApp.WorkPath + "SelectedTwain.dat");
                    string s = r.ReadLine();

                    if (s.CompareTo("NONE") == 0) { this.lblTwain.Text = "機器が選択されていません"; }
                    else { this.lblTwain.Text = s; }
                    r.Close();
                }
            }
            catch (Exception ex)
            {
                this.lblTwain.Text = "機器が選択されていません";
                // The exception message is written to the log as well as resetting the label,
                // unlike Form_Load, which logs nothing.
                ItiApp.WriteBJYLogFile(ex.Message);
            }

            // Reached after either success or a caught exception, so the form is clickable again
            // once selection ends.
            this.Enabled = true;
        }

    #region マウスイベントによる画像切り替え処理
        /// <summary>
        /// Images: _00 is normal, _01 is hover or released, and _02 is pressed.
        /// </summary>
        private void lblImageFromScanner_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.lblImageFromScanner.Image = global::Evsavo.Properties.Resources.Scanner_02;
        }

        /// <summary>
        /// On release the image goes back to _01, not _00. Only MouseLeave restores the normal _00
        /// image.
        /// </summary>
        private void lblImageFromScanner_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.lblImageFromScanner.Image = global::Evsavo.Properties.Resources.Scanner_01;
        }

        private void lblImageFromScanner_MouseHover(object sender, System.EventArgs e) {
            this.lblImageFromScanner.Image = global::Evsavo.Properties.Resources.Scanner_01;
        }

        private void lblImageFromScanner_MouseLeave(object sender, System.EventArgs e) {
            this.lblImageFromScanner.Image = global::Evsavo.Properties.Resources.Scanner_00;
        }

        /// <summary>
        /// The device-choice label follows the same _00/_01/_02 cycle as the scanner label.
        /// </summary>
        private void lblTwainSetting_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.lblTwainSetting.Image = global::Evsavo.Properties.Resources.TWAIN_01;
        }

        private void lblTwainSetting_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.lblTwainSetting.Image = global::Evsavo.Properties.Resources.TWAIN_02;
        }

        private void lblTwainSetting_MouseLeave(object sender, System.EventArgs e) {
            this.lblTwainSetting.Image = global::Evsavo.Properties.Resources.TWAIN_00;
        }

        private void lblTwainSetting_MouseHover(object sender, System.EventArgs e) {
            this.lblTwainSetting.Image = global::Evsavo.Properties.Resources.TWAIN_01;
        }

        /// <summary>
        /// The image-from-file label uses the Bitmap_00, Bitmap_01 and Bitmap_02 images with the
        /// same press, release, hover and leave mapping.
        /// </summary>
        private void lblImageFromFile_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.lblImageFromFile.Image = global::Evsavo.Properties.Resources.Bitmap_02;
        }

        private void lblImageFromFile_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.lblImageFromFile.Image = global::Evsavo.Properties.Resources.Bitmap_01;
        }

        private void lblImageFromFile_MouseHover(object sender, System.EventArgs e) {
            this.lblImageFromFile.Image = global::Evsavo.Properties.Resources.Bitmap_01;
        }

        private void lblImageFromFile_MouseLeave(object sender, System.EventArgs e) {
            this.lblImageFromFile.Image = global::Evsavo.Properties.Resources.Bitmap_00;
        }

        /// <summary>
        /// The open label uses the FileOpen images in the same way; MouseUp and MouseHover both
        /// show _01.
        /// </summary>
        private void lblItiproOpen_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.lblItiproOpen.Image = global::Evsavo.Properties.Resources.FileOpen_02;
        }

        private void lblItiproOpen_MouseHover(object sender, System.EventArgs e) {
            this.lblItiproOpen.Image = global::Evsavo.Properties.Resources.FileOpen_01;
        }

        private void lblItiproOpen_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.lblItiproOpen.Image = global::Evsavo.Properties.Resources.FileOpen_01;
        }

        private void lblItiproOpen_MouseLeave(object sender, System.EventArgs e) {
            this.lblItiproOpen.Image = global::Evsavo.Properties.Resources.FileOpen_00;
        }
        #endregion
    }
}
