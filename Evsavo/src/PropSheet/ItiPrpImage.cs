/*
 * Edits the selected ItiImage objects: file, turn, transparency, print and lock flags.
 * RestoreProperties loads the first selected image under IsLoading. Three paths change the images:
 * the file button via LoadImageFile, the turn buttons, and control_Changed for the box and
 * checkboxes. Each path first records an undo snapshot, except in the preview panel, then applies
 * the change to every selected image and redraws. The track bar and the numeric box mirror one
 * value, and only the box's handler writes it to the images. Setting the lock flag disables both
 * the file and turn controls.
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
    /// The image sheet: the picture's file (another file replaces the picture in the same
    /// region), quarter and half turns, transparency, print and lock flags of the selected
    /// images. Each change is one undo step.
    /// </summary>
    internal partial class ItiPrpImage : Form, InterfaceObjectProperty
    {
        #region コントロール
        /// <summary>
        /// Public and returned by PropertyContainer for the host to place.
        /// </summary>
        public Panel panelContent;
        private TableLayoutPanel tablePrp;
        private TextBox txtFileName;
        private Button btnFileName;
        private FlowLayoutPanel panelRotate;
        private Button btnRotateCCW;
        private Button btnRotateCW;
        private Button btnRotateFlip;
        private TrackBar track_clarity;
        private NumericUpDown num_clarity;
        private CheckBox chk_print;
        private CheckBox chk_fix;
        #endregion

        /// <summary>
        /// Replaced on each RestoreProperties. While it is empty, every handler returns without
        /// effect.
        /// </summary>
        private List<ItiImage> m_listImage = new List<ItiImage>();

        public bool IsLoading { get; set; }

        public ItiPrpImage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BeginInit/EndInit bracket the track bar's setup. The bar uses the default minimum of 0
        /// and the maximum of 100 set here, the same range as num_clarity. It is wired to Scroll,
        /// which only user movement raises, so setting its Value in code calls no handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContent = new Panel();
            this.tablePrp = ItiSheetLayout.NewTable("tablePrp");
            this.txtFileName = new TextBox();
            this.btnFileName = NewButton("btnFileName", "参照...");
            this.panelRotate = new FlowLayoutPanel();
            this.btnRotateCCW = NewButton("btnRotateCCW", "左90°");
            this.btnRotateCW = NewButton("btnRotateCW", "右90°");
            this.btnRotateFlip = NewButton("btnRotateFlip", "180°");
            this.track_clarity = new TrackBar();
            this.num_clarity = ItiSheetLayout.NewNumeric("num_clarity", 0, 100, 0);
            this.chk_print = ItiSheetLayout.NewCheck("chk_print", "印刷する");
            this.chk_fix = ItiSheetLayout.NewCheck("chk_fix", "位置を固定");
            ((System.ComponentModel.ISupportInitialize)(this.track_clarity)).BeginInit();
            this.panelContent.SuspendLayout();
            this.tablePrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // track_clarity
            // 
            this.track_clarity.AutoSize = false;
            this.track_clarity.Maximum = 100;
            this.track_clarity.Name = "track_clarity";
            this.track_clarity.Size = new Size(150, 24);
            this.track_clarity.TickFrequency = 10;
            this.track_clarity.TickStyle = TickStyle.None;
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new Size(150, 20);
            this.panelRotate.AutoSize = true;
            this.panelRotate.Margin = Padding.Empty;
            this.panelRotate.WrapContents = false;
            this.panelRotate.Controls.AddRange(new Control[] { this.btnRotateCCW, this.btnRotateCW, this.btnRotateFlip });
            // 
            // tablePrp
            // 
            ItiSheetLayout.AddRow(this.tablePrp, "ファイル", this.txtFileName);
            ItiSheetLayout.AddRow(this.tablePrp, "", this.btnFileName);
            ItiSheetLayout.AddRow(this.tablePrp, "回転", this.panelRotate);
            ItiSheetLayout.AddRow(this.tablePrp, "透過度", this.track_clarity);
            ItiSheetLayout.AddRow(this.tablePrp, "", this.num_clarity);
            ItiSheetLayout.AddRow(this.tablePrp, "", this.chk_print);
            ItiSheetLayout.AddRow(this.tablePrp, "", this.chk_fix);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.tablePrp);
            this.panelContent.Dock = DockStyle.Fill;
            this.panelContent.Name = "panelContent";
            // 
            // ItiPrpImage
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(312, 395);
            this.Controls.Add(this.panelContent);
            this.Name = "ItiPrpImage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "イメージ";
            ((System.ComponentModel.ISupportInitialize)(this.track_clarity)).EndInit();
            this.tablePrp.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);

            this.btnFileName.Click += new EventHandler(this.btnFileName_Click);
            this.btnRotateCCW.Click += new EventHandler(this.btnRotate_Click);
            this.btnRotateCW.Click += new EventHandler(this.btnRotate_Click);
            this.btnRotateFlip.Click += new EventHandler(this.btnRotate_Click);
            this.track_clarity.Scroll += new EventHandler(this.track_clarity_Scroll);
            this.num_clarity.ValueChanged += new EventHandler(this.control_Changed);
            this.chk_print.CheckedChanged += new EventHandler(this.control_Changed);
            this.chk_fix.CheckedChanged += new EventHandler(this.control_Changed);
        }

        /// <summary>
        /// Fixed 66×25 size, with a 3-pixel right margin spacing the turn buttons in their flow
        /// panel.
        /// </summary>
        private static Button NewButton(string name, string text)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Size = new Size(66, 25);
            button.Margin = new Padding(0, 0, 3, 0);
            return button;
        }

        #region InterfaceObjectProperty
        public Type GetOwnerItiDrawObjectType()
        {
            return typeof(ItiImage);
        }

        public Control PropertyContainer
        {
            get { return panelContent; }
        }

        /// <summary>Loads the first selected image's settings.</summary>
        public void RestoreProperties()
        {
            m_listImage = ItiSheetLayout.Selected<ItiImage>();
            // With nothing selected the controls keep their old values, and UpdateControls
            // disables the whole table.
            if (m_listImage.Count > 0)
            {
                ItiImage img = m_listImage[0];
                IsLoading = true;
                try
                {
                    txtFileName.Text = img.m_strFileName ?? "";
                    // NumericUpDown.Value throws outside Minimum..Maximum, so the stored
                    // transparency is clamped to the box's range before it is assigned.
                    num_clarity.Value = ItiSheetLayout.Clamp(num_clarity, img.m_nTransparent);
                    // The bar takes the box's value so both controls show the same number.
                    track_clarity.Value = (int)num_clarity.Value;
                    chk_print.Checked = img.IsPrinted;
                    chk_fix.Checked = img.SetLockRegion;
                }
                catch (Exception ex)
                {
                    // A failure is logged, and any setting after the failing line keeps its
                    // previous value.
                    ItiApp.WriteEVNETECLogFile(ex.ToString());
                }
                finally
                {
                    IsLoading = false;
                }
            }
            UpdateControls();
        }

        public void UpdateControls()
        {
            tablePrp.Enabled = m_listImage.Count > 0;
            // A fixed image keeps its picture and turn.
            btnFileName.Enabled = panelRotate.Enabled = m_listImage.Count > 0 && !m_listImage.Exists(i => i.SetLockRegion);
        }
        #endregion

        private void btnFileName_Click(object sender, EventArgs e)
        {
            if (m_listImage.Count == 0)
                return;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "イメージファイルを開く";
                // Offers common image extensions plus all files.
                dlg.Filter = "画像ファイル (*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff)|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff|すべてのファイル (*.*)|*.*";
                if (dlg.ShowDialog(ItiApp.MainFrame) != DialogResult.OK)
                    return;
                // LoadImageFile is public, so the same load can also run without this dialog.
                LoadImageFile(dlg.FileName);
            }
        }

        /// <summary>The picture of the selected images read from another file, in their regions.</summary>
        public void LoadImageFile(string strFileName)
        {
            if (m_listImage.Count == 0)
                return;
            if (!ItiApp.IsPreviewObjectPanel)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
            // If loading throws, the loop stops and the message is shown. The file box and the
            // redraw are skipped, but images loaded before the failing one keep the new picture.
            try
            {
                foreach (ItiImage img in m_listImage)
                    img.LoadImage(strFileName);
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
                MessageBox.Show("画像を読み込めませんでした。", Application.ProductName);
                return;
            }
            txtFileName.Text = strFileName;
            AfterChange();
        }

        /// <summary>Turns the pictures of the selected images a quarter left or right, or half round.</summary>
        private void btnRotate_Click(object sender, EventArgs e)
        {
            if (m_listImage.Count == 0)
                return;
            // Rotate270 turns clockwise by 270°, which equals 90° to the left; the third button,
            // or any other sender, turns 180°.
            RotateFlipType type = sender == btnRotateCCW ? RotateFlipType.Rotate270FlipNone
                : sender == btnRotateCW ? RotateFlipType.Rotate90FlipNone : RotateFlipType.Rotate180FlipNone;
            if (!ItiApp.IsPreviewObjectPanel)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
            foreach (ItiImage img in m_listImage)
                img.RotateImage(type);
            AfterChange();
        }

        /// <summary>
        /// Unlike control_Changed, this method neither refreshes the fix view nor calls
        /// UpdateControls, because a new file or a turn leaves the lock state as it was.
        /// </summary>
        private void AfterChange()
        {
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        private void track_clarity_Scroll(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            // Setting the box applies the value through its own handler.
            num_clarity.Value = track_clarity.Value;
        }

        private void control_Changed(object sender, EventArgs e)
        {
            if (IsLoading || m_listImage.Count == 0)
                return;
            if (!ItiApp.IsPreviewObjectPanel)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
            foreach (ItiImage img in m_listImage)
            {
                if (sender == num_clarity)
                    img.m_nTransparent = Convert.ToInt16(num_clarity.Value);
                else if (sender == chk_print)
                    img.IsPrinted = chk_print.Checked;
                else if (sender == chk_fix)
                    img.SetLockRegion = chk_fix.Checked;
            }
            if (sender == num_clarity)
            {
                IsLoading = true;
                // Keeps the bar in step when the box is edited directly; IsLoading also blocks
                // track_clarity_Scroll.
                track_clarity.Value = (int)num_clarity.Value;
                IsLoading = false;
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            // The fix view is refreshed only when the lock flag changes.
            if (sender == chk_fix && ItiApp.MainFrame.form_view_fixsub != null)
                ItiApp.MainFrame.form_view_fixsub.Restore();
            // Called last so toggling chk_fix at once enables or disables the file and turn
            // controls.
            UpdateControls();
        }
    }
}
