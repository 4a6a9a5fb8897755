/*
 * A small window for the angle of the selected objects that can turn. Restore loads the angle,
 * sets whether the controls are enabled and records a snapshot of the objects' IDs, angles and
 * fixed and group flags; Sync reloads only when a fresh snapshot differs. Typed angles and the
 * turn buttons all go through num_curl_ValueChanged. It wraps the value into 0..359 and applies
 * it, or hands all-text selections to the text sheet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Extension;
using Evsavo.MainClasses;
using Evsavo.Objects;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// The rotation window: the angle of the selected objects in degrees (0..359), with buttons
    /// turning them by 90 degrees clockwise (btn_rotate_CW) or counter-clockwise (btn_rotate_W).
    /// For text objects the angle goes through the text sheet (ItiPrpRect.num_curl_ValueChanged).
    /// </summary>
    internal partial class ItiFixSubTab : Form
    {
        #region コントロール
        public Panel panelContent;
        public Label labelAngle;
        public NumericUpDownEx num_curl;
        public Button btn_rotate_CW;
        public Button btn_rotate_W;
        #endregion

        /// <summary>
        /// Set while the box is changed in code, so num_curl_ValueChanged does not apply those
        /// values to the objects.
        /// </summary>
        private bool IsLoading;
        /// <summary>What Restore loaded: each rotatable selected object with its angle and flags.</summary>
        private string m_strShown;

        public ItiFixSubTab()
        {
            // Any ValueChanged raised while the box is set up is ignored.
            IsLoading = true;
            InitializeComponent();
            IsLoading = false;
        }

        private void InitializeComponent()
        {
            this.panelContent = new Panel();
            this.labelAngle = new Label();
            this.num_curl = new NumericUpDownEx();
            this.btn_rotate_CW = new Button();
            this.btn_rotate_W = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.num_curl)).BeginInit();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelAngle
            // 
            this.labelAngle.AutoSize = true;
            this.labelAngle.Location = new Point(8, 12);
            this.labelAngle.Name = "labelAngle";
            this.labelAngle.Text = "回転角度";
            // 
            // num_curl
            // 
            this.num_curl.DecimalPlaces = 0;
            this.num_curl.Location = new Point(80, 9);
            this.num_curl.Maximum = 360;
            this.num_curl.Minimum = -1;
            this.num_curl.Name = "num_curl";
            this.num_curl.Size = new Size(70, 20);
            this.num_curl.UnitString = "°";
            this.num_curl.ValueChanged += new EventHandler(this.num_curl_ValueChanged);
            // 
            // btn_rotate_W
            // 
            this.btn_rotate_W.Location = new Point(160, 7);
            this.btn_rotate_W.Name = "btn_rotate_W";
            this.btn_rotate_W.Size = new Size(60, 24);
            this.btn_rotate_W.Text = "左90°";
            this.btn_rotate_W.Click += new EventHandler(this.btn_rotate_W_Click);
            // 
            // btn_rotate_CW
            // 
            this.btn_rotate_CW.Location = new Point(226, 7);
            this.btn_rotate_CW.Name = "btn_rotate_CW";
            this.btn_rotate_CW.Size = new Size(60, 24);
            this.btn_rotate_CW.Text = "右90°";
            this.btn_rotate_CW.Click += new EventHandler(this.btn_rotate_CW_Click);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.labelAngle);
            this.panelContent.Controls.Add(this.num_curl);
            this.panelContent.Controls.Add(this.btn_rotate_W);
            this.panelContent.Controls.Add(this.btn_rotate_CW);
            this.panelContent.Dock = DockStyle.Fill;
            this.panelContent.Name = "panelContent";
            // 
            // ItiFixSubTab
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(300, 40);
            this.Controls.Add(this.panelContent);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ItiFixSubTab";
            this.ShowInTaskbar = false;
            this.Text = "オブジェクトの情報";
            this.FormClosing += new FormClosingEventHandler(this.ItiFixSubTab_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.num_curl)).EndInit();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>The selected objects that can turn.</summary>
        private static List<ItiDrawObject> GetRotatable()
        {
            List<ItiDrawObject> list = new List<ItiDrawObject>();
            if (ItiApp.MainFrame == null || ItiApp.MainFrame.View == null)
                return list;
            foreach (ItiDrawObject o in ItiApp.MainFrame.View.SelctedObjectAll)
            {
                if (o.CanRotate)
                    list.Add(o);
            }
            return list;
        }

        private static string Snapshot(List<ItiDrawObject> list)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (ItiDrawObject o in list)
                sb.Append(o.ID).Append(':').Append(o.Curl).Append(':').Append(o.SetLockRegion).Append(':').Append(o.m_bIsGroupMember).Append(';');
            return sb.ToString();
        }

        /// <summary>
        /// Restores the box when the selection or its angle changed since it was loaded (the frame
        /// calls this whenever it updates its commands).
        /// </summary>
        public void Sync()
        {
            // m_strShown is null before the first Restore, so the first Sync always reloads.
            if (Snapshot(GetRotatable()) != m_strShown)
                Restore();
        }

        /// <summary>Closing the window puts the box back into its panel.</summary>
        private void ItiFixSubTab_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing || ItiApp.MainFrame == null)
                return;
            // The user's close is cancelled so the form is kept, and the frame's
            // ShowFixSubDialog(false) takes over.
            e.Cancel = true;
            ItiApp.MainFrame.ShowFixSubDialog(false);
        }

        /// <summary>Loads the angle of the selection; the controls are off without one.</summary>
        public void Restore()
        {
            List<ItiDrawObject> list = GetRotatable();
            m_strShown = Snapshot(list);
            IsLoading = true;
            try
            {
                bool bEnable = list.Count > 0;
                foreach (ItiDrawObject o in list)
                {
                    // A fixed object or a group member keeps its angle.
                    if (o.SetLockRegion || o.m_bIsGroupMember)
                        bEnable = false;
                }
                // One fixed or grouped object disables the controls for the whole selection.
                num_curl.Enabled = btn_rotate_CW.Enabled = btn_rotate_W.Enabled = bEnable;
                if (list.Count == 0)
                {
                    num_curl.Value = 0;
                    // With nothing selected the box shows blank text while its Value stays 0.
                    num_curl.Text = "";
                    return;
                }
                bool bSame = true;
                for (int i = 1; i < list.Count; i++)
                {
                    if (list[i].Curl != list[0].Curl)
                        bSame = false;
                }
                // The first object's angle is rounded and wrapped, so 359.6 shows as 0 and 450 as
                // 90. Mixed angles leave the text blank while Value holds the first one.
                num_curl.Value = Convert.ToDecimal(Math.Round(list[0].Curl)) % 360;
                num_curl.Text = bSame ? num_curl.Value.ToString() : "";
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

        private void num_curl_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            List<ItiDrawObject> list = GetRotatable();
            if (list.Count == 0)
                return;
            // Only a selection made entirely of text objects is handed over; a mixed selection is
            // turned here.
            if (list.TrueForAll(o => o is ItiRect) && ItiApp.MainFrame.m_prpRect != null)
            {
                // Text objects turn through their sheet, which knows the editor state.
                ItiApp.MainFrame.m_prpRect.num_curl_ValueChanged(sender, e);
                return;
            }
            // Kept in [0, 360): setting Value raises this handler again with the wrapped angle.
            if (num_curl.Value >= 360)
            {
                // Example: 360 becomes 0 and -1 becomes 359. The call raised by this assignment
                // applies the value, so returning avoids applying it twice.
                num_curl.Value -= 360;
                return;
            }
            if (num_curl.Value < 0)
            {
                num_curl.Value += 360;
                return;
            }
            // One undo step covers the whole selection and is taken before any angle changes.
            ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
            foreach (ItiDrawObject o in list)
            {
                o.Curl = Convert.ToSingle(num_curl.Value);
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.m_bItiRectIsRotatingByAngleNumeric = true;
            ItiApp.MainFrame.RefreshProperty();
            ItiApp.MainFrame.UpdateSaveBtn(true);
            num_curl.Focus();
        }

        private void btn_rotate_CW_Click(object sender, EventArgs e)
        {
            // Setting Value raises num_curl_ValueChanged, which applies the turn: 300 goes to 390
            // % 360 = 30.
            num_curl.Value = (num_curl.Value + 90) % 360;
        }

        private void btn_rotate_W_Click(object sender, EventArgs e)
        {
            // Adding 270 turns back by 90 without going negative: 0 goes to 270, and 100 goes to
            // 370 % 360 = 10.
            num_curl.Value = (num_curl.Value + 270) % 360;
        }
    }
}
