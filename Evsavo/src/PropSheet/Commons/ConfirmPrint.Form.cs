/*
 * Takes a snapshot of the document's print offset, scale, stretch and lock-rate values at
 * construction. Every control change is then written straight back to the document through
 * Setting_Changed, and the preview is redrawn through the render delegate. The m_bLoading flag
 * blocks those handlers while code itself sets control values, so loading and unit switches
 * neither write back nor redraw. Offsets are stored in points and shown in the chosen unit through
 * PointsPerUnit; scales are stored as divisors and shown as percentages. On close, any result
 * other than OK restores the snapshot, and the preview bitmap is always disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.PropSheet.Commons
{
    /// <summary>
    /// The print position adjustment: the offset of the print (in a unit of the unit list), its
    /// scale, or stretching to the page, with the page shown as it prints (background included)
    /// at a zoom of the zoom list. The document takes each change at once, so the page shown is
    /// the one that prints; closing without OK puts the values back.
    /// </summary>
    public partial class ConfirmPrint
    {
        private readonly ItiDocument m_document;
        private readonly Func<float, Bitmap> m_render;
        /// <summary>
        /// These are the document values at opening; ConfirmPrint_FormClosed puts them back unless
        /// the dialog ends with OK.
        /// </summary>
        private readonly PointF m_ptfOffsetSaved;
        private readonly SizeF m_szfScaleSaved;
        private readonly bool m_bStretchSaved;
        private readonly bool m_bLockRateSaved;
        /// <summary>
        /// True while code sets control values, so the change handlers neither write to the
        /// document nor redraw.
        /// </summary>
        private bool m_bLoading;

        internal ComboBox cmbUnit = new ComboBox();
        internal NumericUpDown numOffsetX = new NumericUpDown();
        internal NumericUpDown numOffsetY = new NumericUpDown();
        internal NumericUpDown numScaleX = new NumericUpDown();
        internal NumericUpDown numScaleY = new NumericUpDown();
        internal CheckBox chkStretch = new CheckBox();
        internal CheckBox chkLockRate = new CheckBox();
        internal ComboBox cmbZoom = new ComboBox();
        private PictureBox picPage = new PictureBox();

        /// <summary>
        /// render draws the page to print at a resolution (dots per inch).
        /// </summary>
        internal ConfirmPrint(ItiDocument document, int nUnit, Func<float, Bitmap> render)
        {
            m_document = document;
            m_render = render;
            m_ptfOffsetSaved = document.m_ptfPrintOffset;
            m_szfScaleSaved = document.m_szfPrintScale;
            m_bStretchSaved = document.m_bStretchToPage;
            m_bLockRateSaved = document.SetLockRate;
            InitializeComponent();
            // InitializeComponent has already wired the handlers, so the flag is raised before the
            // controls are filled with the document's values.
            m_bLoading = true;
            cmbUnit.Items.AddRange(UNIT_TEXT_JAPAN);
            // An out-of-range unit index is clamped into the list; for example, -1 becomes 0.
            cmbUnit.SelectedIndex = Math.Max(0, Math.Min(nUnit, UNIT_TEXT_JAPAN.Length - 1));
            foreach (int nZoom in zoom_list)
                cmbZoom.Items.Add(nZoom + "%");
            cmbZoom.SelectedIndex = Array.IndexOf(zoom_list, 50);
            ShowOffset();
            numScaleX.Value = ToPercent(document.m_szfPrintScale.Width);
            numScaleY.Value = ToPercent(document.m_szfPrintScale.Height);
            chkStretch.Checked = document.m_bStretchToPage;
            chkLockRate.Checked = document.SetLockRate;
            m_bLoading = false;
            // Enabling follows the stretch box, and the first preview is drawn only after loading
            // has ended.
            UpdateControls();
            ShowPage();
        }

        private void InitializeComponent()
        {
            Panel panelPage = new Panel();
            panelPage.AutoScroll = true;
            panelPage.BackColor = SystemColors.AppWorkspace;
            panelPage.Dock = DockStyle.Fill;
            picPage.Location = new Point(8, 8);
            panelPage.Controls.Add(picPage);

            Panel panelSetting = new Panel();
            panelSetting.Dock = DockStyle.Right;
            panelSetting.Width = 230;
            int y = 12;
            AddRow(panelSetting, "単位", cmbUnit, ref y);
            AddRow(panelSetting, "横方向の移動", numOffsetX, ref y);
            AddRow(panelSetting, "縦方向の移動", numOffsetY, ref y);
            AddRow(panelSetting, "横の倍率 (%)", numScaleX, ref y);
            AddRow(panelSetting, "縦の倍率 (%)", numScaleY, ref y);
            chkStretch.Text = "用紙に合わせる";
            chkStretch.SetBounds(12, y, 200, 22);
            y += 26;
            chkLockRate.Text = "縦横比を固定";
            chkLockRate.SetBounds(28, y, 184, 22);
            y += 34;
            AddRow(panelSetting, "表示倍率", cmbZoom, ref y);
            panelSetting.Controls.Add(chkStretch);
            panelSetting.Controls.Add(chkLockRate);

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(30, y + 10, 84, 26);
            Button btnCancel = new Button();
            btnCancel.Text = "キャンセル";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(124, y + 10, 84, 26);
            panelSetting.Controls.Add(btnOK);
            panelSetting.Controls.Add(btnCancel);

            cmbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbZoom.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (NumericUpDown num in new NumericUpDown[] { numOffsetX, numOffsetY })
            {
                num.DecimalPlaces = 2;
                num.Minimum = -100000;
                num.Maximum = 100000;
            }
            foreach (NumericUpDown num in new NumericUpDown[] { numScaleX, numScaleY })
            {
                num.DecimalPlaces = 1;
                num.Minimum = 1;
                num.Maximum = 1000;
            }
            cmbUnit.SelectedIndexChanged += cmbUnit_SelectedIndexChanged;
            cmbZoom.SelectedIndexChanged += cmbZoom_SelectedIndexChanged;
            numOffsetX.ValueChanged += Setting_Changed;
            numOffsetY.ValueChanged += Setting_Changed;
            numScaleX.ValueChanged += Setting_Changed;
            numScaleY.ValueChanged += Setting_Changed;
            chkStretch.CheckedChanged += Setting_Changed;
            chkLockRate.CheckedChanged += Setting_Changed;

            Controls.Add(panelPage);
            Controls.Add(panelSetting);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(720, 600);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "印刷位置調整";
            FormClosed += ConfirmPrint_FormClosed;
        }

        /// <summary>
        /// Places a label and its control side by side at y, then moves y down 30 pixels for the
        /// next row.
        /// </summary>
        private static void AddRow(Panel panel, string strLabel, Control control, ref int y)
        {
            Label label = new Label();
            label.Text = strLabel;
            label.SetBounds(12, y + 3, 100, 20);
            control.SetBounds(116, y, 100, 22);
            panel.Controls.Add(label);
            panel.Controls.Add(control);
            y += 30;
        }

        #region Units

        /// <summary>
        /// Points in one unit of the unit list (mm, inch, pt, cm, px). A pixel is one of the
        /// background image in the pixel display unit, otherwise one of the screen.
        /// </summary>
        internal float PointsPerUnit(int nUnit)
        {
            switch (nUnit)
            {
                // For example, 10 mm is 10 * 72 / 25.4, about 28.35 pt.
                case (int)ItiEnumUnit.mm: return 72f / 25.4f;
                case (int)ItiEnumUnit.inch: return 72f;
                case (int)ItiEnumUnit.cm: return 72f / 2.54f;
                case (int)ItiEnumUnit.px:
                    return 72f / (DisplaySystemPixelUnit ? m_document.BackgroundImage.HorizontalResolution : ScreenResolution.X);
                default: return 1f;
            }
        }

        /// <summary>
        /// The print scale divides the print's size: 2 prints at half the size, shown as 50%.
        /// </summary>
        private static decimal ToPercent(float fScale)
        {
            // For example, a stored scale of 0.5 shows as 200% and 3 shows as 33.3%. The result is
            // clamped to the 1..1000 range of the scale boxes so that setting Value cannot throw.
            return Math.Max(1m, Math.Min(1000m, Math.Round((decimal)(100f / fScale), 1)));
        }

        private void ShowOffset()
        {
            // For example, in mm, an offset of 28.35 pt shows as 10.00.
            float fPoints = PointsPerUnit(cmbUnit.SelectedIndex);
            numOffsetX.Value = Math.Round((decimal)(m_document.m_ptfPrintOffset.X / fPoints), 2);
            numOffsetY.Value = Math.Round((decimal)(m_document.m_ptfPrintOffset.Y / fPoints), 2);
        }

        #endregion

        #region Events

        /// <summary>
        /// Changing the unit only re-expresses the same offset. The flag keeps the resulting
        /// ValueChanged events from writing the rounded values back to the document.
        /// </summary>
        private void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bLoading)
                return;
            m_bLoading = true;
            ShowOffset();
            m_bLoading = false;
        }

        private void cmbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bLoading)
                ShowPage();
        }

        /// <summary>
        /// Every setting is written back at once, even unchanged ones. Offsets go in as the shown
        /// two-decimal values times the points per unit, and percentages go in as divisors; for
        /// example, 50% becomes 2.
        /// </summary>
        private void Setting_Changed(object sender, EventArgs e)
        {
            if (m_bLoading)
                return;
            float fPoints = PointsPerUnit(cmbUnit.SelectedIndex);
            m_document.m_ptfPrintOffset = new PointF((float)numOffsetX.Value * fPoints, (float)numOffsetY.Value * fPoints);
            m_document.m_szfPrintScale = new SizeF(100f / (float)numScaleX.Value, 100f / (float)numScaleY.Value);
            m_document.m_bStretchToPage = chkStretch.Checked;
            m_document.SetLockRate = chkLockRate.Checked;
            UpdateControls();
            ShowPage();
        }

        /// <summary>
        /// The fixed percentages apply only without stretching, and the aspect lock applies only
        /// with it.
        /// </summary>
        private void UpdateControls()
        {
            numScaleX.Enabled = !chkStretch.Checked;
            numScaleY.Enabled = !chkStretch.Checked;
            chkLockRate.Enabled = chkStretch.Checked;
        }

        private void ShowPage()
        {
            Image old = picPage.Image;
            // The page is rendered at screen dpi times the zoom; for example, 96 dpi at 50%
            // renders at 48 dpi. With no zoom selected, the first zoom of the list is used.
            using (Bitmap page = m_render(ScreenResolution.X * zoom_list[Math.Max(0, cmbZoom.SelectedIndex)] / 100f))
            {
                // Mono's PictureBox shows no 24-bit bitmap: the page is shown as a 32-bit copy.
                picPage.Image = page != null ? new Bitmap(page) : null;
            }
            if (picPage.Image != null)
                picPage.Size = picPage.Image.Size;
            // The previous image is disposed only after the new one is in place, so the box never
            // shows a disposed image.
            if (old != null)
                old.Dispose();
        }

        private void ConfirmPrint_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any result other than OK undoes the live changes made to the document.
            if (DialogResult != DialogResult.OK)
            {
                m_document.m_ptfPrintOffset = m_ptfOffsetSaved;
                m_document.m_szfPrintScale = m_szfScaleSaved;
                m_document.m_bStretchToPage = m_bStretchSaved;
                m_document.SetLockRate = m_bLockRateSaved;
            }
            if (picPage.Image != null)
                picPage.Image.Dispose();
        }

        #endregion
    }
}
