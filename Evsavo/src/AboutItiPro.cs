using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Evsavo
{
    /// <summary>
    /// Help > About: the program's name, its version from the assembly and the copyright.
    /// </summary>
    internal partial class AboutItiPro : Form
    {
        private Label lblProduct;
        private Label lblVersion;
        private Label lblCopyright;
        private Button btnOK;

        public AboutItiPro()
        {
            InitializeComponent();
            MainClasses.EvsavoLib.ResetControlFont(this);
            // Set after ResetControlFont, so it is the last font the product label receives.
            lblProduct.Font = new Font(lblProduct.Font.FontFamily, 12F, FontStyle.Bold);

            Assembly asm = typeof(AboutItiPro).Assembly;
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = "バージョン " + asm.GetName().Version.ToString();
            object[] attrs = asm.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            lblCopyright.Text = attrs.Length > 0 ? ((AssemblyCopyrightAttribute)attrs[0]).Copyright : "";
            Text = Application.ProductName + " のバージョン情報";
        }

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblVersion = new Label();
            this.lblCopyright = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.Location = new Point(20, 18);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new Size(300, 26);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new Point(20, 52);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(300, 20);
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new Point(20, 76);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new Size(300, 20);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(245, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "OK";
            // 
            // AboutItiPro
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(340, 150);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutItiPro";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
