using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// The frame of the property panel: the name box of the selected object (txt_name) above
    /// the page of the sheet that edits the selection (a sheet's PropertyContainer).
    /// </summary>
    internal partial class ItiPrpDlgFrame : Form
    {
        #region コントロール
        public Panel panelName;
        public Label labelName;
        public TextBox txt_name;
        /// <summary>Holds the PropertyContainer of the sheet shown.</summary>
        public Panel panelProperty;
        #endregion

        /// <summary>The sheet whose page is shown, or null.</summary>
        private InterfaceObjectProperty m_sheet;

        public ItiPrpDlgFrame()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panelName = new Panel();
            this.labelName = new Label();
            this.txt_name = new TextBox();
            this.panelProperty = new Panel();
            this.panelName.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(6, 7);
            this.labelName.Name = "labelName";
            this.labelName.Text = "名前";
            // 
            // txt_name
            // 
            this.txt_name.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_name.Location = new Point(48, 4);
            this.txt_name.Name = "txt_name";
            this.txt_name.Size = new Size(258, 20);
            this.txt_name.Enabled = false;
            // 
            // panelName
            // 
            this.panelName.Controls.Add(this.labelName);
            this.panelName.Controls.Add(this.txt_name);
            this.panelName.Dock = DockStyle.Top;
            this.panelName.Name = "panelName";
            this.panelName.Size = new Size(312, 28);
            // 
            // panelProperty
            // 
            this.panelProperty.Dock = DockStyle.Fill;
            this.panelProperty.Name = "panelProperty";
            // 
            // ItiPrpDlgFrame
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(312, 423);
            this.Controls.Add(this.panelProperty);
            this.Controls.Add(this.panelName);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "ItiPrpDlgFrame";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "プロパティ";
            this.FormClosing += new FormClosingEventHandler(this.ItiPrpDlgFrame_FormClosing);
            this.panelName.ResumeLayout(false);
            this.panelName.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>The sheet shown in the frame, or null when none is.</summary>
        public InterfaceObjectProperty Sheet
        {
            get { return m_sheet; }
        }

        /// <summary>
        /// Puts the sheet's page into the frame (null empties it). The page stays owned by
        /// its sheet: it is only moved between parents.
        /// </summary>
        public void SetSheet(InterfaceObjectProperty sheet)
        {
            if (m_sheet == sheet && (sheet == null || sheet.PropertyContainer.Parent == panelProperty))
                return;
            panelProperty.SuspendLayout();
            panelProperty.Controls.Clear();
            m_sheet = sheet;
            if (sheet != null)
            {
                Control container = sheet.PropertyContainer;
                container.Dock = DockStyle.Fill;
                panelProperty.Controls.Add(container);
                container.Visible = true;
            }
            else
            {
                txt_name.Text = "";
                txt_name.Enabled = false;
            }
            panelProperty.ResumeLayout(true);
        }

        /// <summary>The frame lives as long as the main window: closing only hides it.</summary>
        private void ItiPrpDlgFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
