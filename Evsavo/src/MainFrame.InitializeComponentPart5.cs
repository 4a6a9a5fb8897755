using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO.Compression;
using System.Drawing.Printing;

namespace Evsavo
{
    partial class MainFrame
    {
        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
            this.toolRibbonObjectAlignBottom.ForeColor = System.Drawing.Color.Black;
            this.toolRibbonObjectAlignBottom.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.GpsNone;
            this.toolRibbonObjectAlignBottom.Image = global::Evsavo.Properties.Resources._3_3;
            this.toolRibbonObjectAlignBottom.ImageDisabled = global::Evsavo.Properties.Resources._3_3_disabled;
            this.toolRibbonObjectAlignBottom.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.eBottom;
            this.toolRibbonObjectAlignBottom.ImageOffset = 3;
            this.toolRibbonObjectAlignBottom.IsPressed = false;
            this.toolRibbonObjectAlignBottom.KeepPress = false;
            this.toolRibbonObjectAlignBottom.Location = new System.Drawing.Point(48, 44);
            this.toolRibbonObjectAlignBottom.MaxImageSize = new System.Drawing.Point(40, 0);
            this.toolRibbonObjectAlignBottom.MenuPos = new System.Drawing.Point(0, 0);
            this.toolRibbonObjectAlignBottom.Name = "toolRibbonObjectAlignBottom";
            this.toolRibbonObjectAlignBottom.Radius = 4;
            this.toolRibbonObjectAlignBottom.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.eNoframe;
            this.toolRibbonObjectAlignBottom.Size = new System.Drawing.Size(32, 32);
            this.toolRibbonObjectAlignBottom.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.eNone;
            this.toolRibbonObjectAlignBottom.SplitDistance = 0;
            this.toolRibbonObjectAlignBottom.TabIndex = 2;
            this.toolRibbonObjectAlignBottom.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolRibbonObjectAlignBottom.Title = "";
            this.toolRibbonObjectAlignBottom.UseVisualStyleBackColor = true;
            this.toolRibbonObjectAlignBottom.Click += new System.EventHandler(this.menuObjectAlignBottom_Click);
            // 
            // toolRibbonObjectAlignTop
            // 
            this.toolRibbonObjectAlignTop.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.None;
            this.toolRibbonObjectAlignTop.BackColor = System.Drawing.Color.Transparent;
            this.toolRibbonObjectAlignTop.Checked = false;
            this.toolRibbonObjectAlignTop.ColorBase = System.Drawing.Color.Transparent;
            this.toolRibbonObjectAlignTop.ColorBaseStroke = System.Drawing.Color.Transparent;
            this.toolRibbonObjectAlignTop.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.toolRibbonObjectAlignTop.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.toolRibbonObjectAlignTop.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.toolRibbonObjectAlignTop.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.toolRibbonObjectAlignTop.FadingSpeed = 20;
            this.toolRibbonObjectAlignTop.FlatAppearance.BorderSize = 0;
            this.toolRibbonObjectAlignTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolRibbonObjectAlignTop.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolRibbonObjectAlignTop.ForeColor = System.Drawing.Color.Black;
            this.toolRibbonObjectAlignTop.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.GpsNone;
            this.toolRibbonObjectAlignTop.Image = global::Evsavo.Properties.Resources._3_2;
            this.toolRibbonObjectAlignTop.ImageDisabled = global::Evsavo.Properties.Resources._3_2_disabled;
            this.toolRibbonObjectAlignTop.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.eBottom;
            this.toolRibbonObjectAlignTop.ImageOffset = 3;
            this.toolRibbonObjectAlignTop.IsPressed = false;
            this.toolRibbonObjectAlignTop.KeepPress = false;
            this.toolRibbonObjectAlignTop.Location = new System.Drawing.Point(48, 10);
            this.toolRibbonObjectAlignTop.MaxImageSize = new System.Drawing.Point(40, 0);
            this.toolRibbonObjectAlignTop.MenuPos = new System.Drawing.Point(0, 0);
            this.toolRibbonObjectAlignTop.Name = "toolRibbonObjectAlignTop";
            this.toolRibbonObjectAlignTop.Radius = 4;
            this.toolRibbonObjectAlignTop.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.eNoframe;
            this.toolRibbonObjectAlignTop.Size = new System.Drawing.Size(32, 32);
            this.toolRibbonObjectAlignTop.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.eNone;
            this.toolRibbonObjectAlignTop.SplitDistance = 0;
            this.toolRibbonObjectAlignTop.TabIndex = 2;
            this.toolRibbonObjectAlignTop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolRibbonObjectAlignTop.Title = "";
            this.toolRibbonObjectAlignTop.UseVisualStyleBackColor = true;
            this.toolRibbonObjectAlignTop.Click += new System.EventHandler(this.menuObjectAlignTop_Click);
            // 
            // toolRibbonObjectAlignLeft
            // 
            this.toolRibbonObjectAlignLeft.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.None;
            this.toolRibbonObjectAlignLeft.BackColor = System.Drawing.Color.Transparent;
            this.toolRibbonObjectAlignLeft.Checked = false;
            this.toolRibbonObjectAlignLeft.ColorBase = System.Drawing.Color.Transparent;
            this.toolRibbonObjectAlignLeft.ColorBaseStroke = System.Drawing.Color.Transparent;
            this.toolRibbonObjectAlignLeft.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.toolRibbonObjectAlignLeft.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.toolRibbonObjectAlignLeft.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.toolRibbonObjectAlignLeft.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.toolRibbonObjectAlignLeft.FadingSpeed = 20;
            this.toolRibbonObjectAlignLeft.FlatAppearance.BorderSize = 0;
            this.toolRibbonObjectAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolRibbonObjectAlignLeft.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolRibbonObjectAlignLeft.ForeColor = System.Drawing.Color.Black;
            this.toolRibbonObjectAlignLeft.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.GpsNone;
            this.toolRibbonObjectAlignLeft.Image = global::Evsavo.Properties.Resources._3_1;
            this.toolRibbonObjectAlignLeft.ImageDisabled = global::Evsavo.Properties.Resources._3_1_disabled;
            this.toolRibbonObjectAlignLeft.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.eBottom;
            this.toolRibbonObjectAlignLeft.ImageOffset = 3;
            this.toolRibbonObjectAlignLeft.IsPressed = false;
            this.toolRibbonObjectAlignLeft.KeepPress = false;
            this.toolRibbonObjectAlignLeft.Location = new System.Drawing.Point(11, 27);
            this.toolRibbonObjectAlignLeft.MaxImageSize = new System.Drawing.Point(40, 0);
            this.toolRibbonObjectAlignLeft.MenuPos = new System.Drawing.Point(0, 0);
            this.toolRibbonObjectAlignLeft.Name = "toolRibbonObjectAlignLeft";
            this.toolRibbonObjectAlignLeft.Radius = 4;
            this.toolRibbonObjectAlignLeft.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.eNoframe;
            this.toolRibbonObjectAlignLeft.Size = new System.Drawing.Size(32, 32);
            this.toolRibbonObjectAlignLeft.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.eNone;
            this.toolRibbonObjectAlignLeft.SplitDistance = 0;
            this.toolRibbonObjectAlignLeft.TabIndex = 2;
            this.toolRibbonObjectAlignLeft.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolRibbonObjectAlignLeft.Title = "";
            this.toolRibbonObjectAlignLeft.UseVisualStyleBackColor = true;
            this.toolRibbonObjectAlignLeft.Click += new System.EventHandler(this.menuObjectAlignLeft_Click);
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ribbonPanel2.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
            this.ribbonPanel2.BorderLeftRight = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.ribbonPanel2.BorderTopBottom = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(215)))), ((int)(((byte)(238)))));
            this.ribbonPanel2.Caption = "";
            this.ribbonPanel2.Controls.Add(this.toolRibbonBackgroundFromScanner);
            this.ribbonPanel2.Controls.Add(this.toolRibbonBackgroundExport);
            this.ribbonPanel2.Controls.Add(this.toolRibbonBackgroundImport);
            this.ribbonPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonPanel2.LeftLine = true;
            this.ribbonPanel2.Location = new System.Drawing.Point(188, 24);
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Opacity = 255;
            this.ribbonPanel2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ribbonPanel2.RightLine = false;
            this.ribbonPanel2.Size = new System.Drawing.Size(154, 90);
            this.ribbonPanel2.Speed = 8;
            this.ribbonPanel2.SpliterPaddingLeft = 5;
            this.ribbonPanel2.SpliterPaddingRight = 5;
            this.ribbonPanel2.TabIndex = 5;
            this.ribbonPanel2.Visible = false;
            // 
            // toolRibbonBackgroundFromScanner
            // 
            this.toolRibbonBackgroundFromScanner.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.None;
            this.toolRibbonBackgroundFromScanner.BackColor = System.Drawing.Color.Transparent;
            this.toolRibbonBackgroundFromScanner.Checked = false;
            this.toolRibbonBackgroundFromScanner.ColorBase = System.Drawing.Color.Transparent;
            this.toolRibbonBackgroundFromScanner.ColorBaseStroke = System.Drawing.Color.Transparent;
            this.toolRibbonBackgroundFromScanner.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.toolRibbonBackgroundFromScanner.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.toolRibbonBackgroundFromScanner.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.toolRibbonBackgroundFromScanner.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.toolRibbonBackgroundFromScanner.FadingSpeed = 20;
            this.toolRibbonBackgroundFromScanner.FlatAppearance.BorderSize = 0;
            this.toolRibbonBackgroundFromScanner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolRibbonBackgroundFromScanner.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolRibbonBackgroundFromScanner.ForeColor = System.Drawing.Color.Black;
            this.toolRibbonBackgroundFromScanner.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.GpsNone;
            this.toolRibbonBackgroundFromScanner.Image = global::Evsavo.Properties.Resources._2_scan;
            this.toolRibbonBackgroundFromScanner.ImageDisabled = global::Evsavo.Properties.Resources._2_scan_disabled;
            this.toolRibbonBackgroundFromScanner.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.eBottom;
            this.toolRibbonBackgroundFromScanner.ImageOffset = 3;
            this.toolRibbonBackgroundFromScanner.IsPressed = false;
            this.toolRibbonBackgroundFromScanner.KeepPress = false;
            this.toolRibbonBackgroundFromScanner.Location = new System.Drawing.Point(6, 10);
            this.toolRibbonBackgroundFromScanner.MaxImageSize = new System.Drawing.Point(40, 0);
            this.toolRibbonBackgroundFromScanner.MenuPos = new System.Drawing.Point(0, 0);
            this.toolRibbonBackgroundFromScanner.Name = "toolRibbonBackgroundFromScanner";
            this.toolRibbonBackgroundFromScanner.Radius = 4;
            this.toolRibbonBackgroundFromScanner.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.eNoframe;
            this.toolRibbonBackgroundFromScanner.Size = new System.Drawing.Size(60, 64);
            this.toolRibbonBackgroundFromScanner.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.eNone;
            this.toolRibbonBackgroundFromScanner.SplitDistance = 0;
            this.toolRibbonBackgroundFromScanner.TabIndex = 2;
            this.toolRibbonBackgroundFromScanner.Text = "スキャン";
            this.toolRibbonBackgroundFromScanner.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolRibbonBackgroundFromScanner.Title = "";
            this.toolRibbonBackgroundFromScanner.UseVisualStyleBackColor = true;
            this.toolRibbonBackgroundFromScanner.Click += new System.EventHandler(this.toolStripBackgroundFromScanner_Click);
            // 
            // toolRibbonBackgroundExport
            // 
            this.toolRibbonBackgroundExport.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.None;
            this.toolRibbonBackgroundExport.BackColor = System.Drawing.Color.Transparent;
            this.toolRibbonBackgroundExport.Checked = false;
            this.toolRibbonBackgroundExport.ColorBase = System.Drawing.Color.Transparent;
            this.toolRibbonBackgroundExport.ColorBaseStroke = System.Drawing.Color.Transparent;
            this.toolRibbonBackgroundExport.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.toolRibbonBackgroundExport.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.toolRibbonBackgroundExport.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.toolRibbonBackgroundExport.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.toolRibbonBackgroundExport.FadingSpeed = 20;
            this.toolRibbonBackgroundExport.FlatAppearance.BorderSize = 0;
            this.toolRibbonBackgroundExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolRibbonBackgroundExport.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolRibbonBackgroundExport.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.GpsNone;
            this.toolRibbonBackgroundExport.Image = global::Evsavo.Properties.Resources._2_export;
            this.toolRibbonBackgroundExport.ImageDisabled = global::Evsavo.Properties.Resources._2_export_disabled;
            this.toolRibbonBackgroundExport.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.eRight;
            this.toolRibbonBackgroundExport.ImageOffset = 3;
            this.toolRibbonBackgroundExport.IsPressed = false;
            this.toolRibbonBackgroundExport.KeepPress = false;
            this.toolRibbonBackgroundExport.Location = new System.Drawing.Point(66, 44);
            this.toolRibbonBackgroundExport.MaxImageSize = new System.Drawing.Point(0, 24);
            this.toolRibbonBackgroundExport.MenuPos = new System.Drawing.Point(0, 0);
            this.toolRibbonBackgroundExport.Name = "toolRibbonBackgroundExport";
            this.toolRibbonBackgroundExport.Radius = 4;
            this.toolRibbonBackgroundExport.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.eShowall;
            this.toolRibbonBackgroundExport.Size = new System.Drawing.Size(83, 30);
            this.toolRibbonBackgroundExport.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.eNone;
            this.toolRibbonBackgroundExport.SplitDistance = 0;
            this.toolRibbonBackgroundExport.TabIndex = 0;
            this.toolRibbonBackgroundExport.Text = "背景保存";
            this.toolRibbonBackgroundExport.Title = "";
            this.toolRibbonBackgroundExport.UseVisualStyleBackColor = true;
            this.toolRibbonBackgroundExport.Click += new System.EventHandler(this.menuBackgroundExpert_Click);
            // 
            // toolRibbonBackgroundImport
            // 
            this.toolRibbonBackgroundImport.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.None;
            this.toolRibbonBackgroundImport.BackColor = System.Drawing.Color.Transparent;
            this.toolRibbonBackgroundImport.Checked = false;
            this.toolRibbonBackgroundImport.ColorBase = System.Drawing.Color.Transparent;
            this.toolRibbonBackgroundImport.ColorBaseStroke = System.Drawing.Color.Transparent;
            this.toolRibbonBackgroundImport.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.toolRibbonBackgroundImport.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.toolRibbonBackgroundImport.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.toolRibbonBackgroundImport.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.toolRibbonBackgroundImport.FadingSpeed = 20;
            this.toolRibbonBackgroundImport.FlatAppearance.BorderSize = 0;
            this.toolRibbonBackgroundImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolRibbonBackgroundImport.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolRibbonBackgroundImport.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.GpsNone;
            this.toolRibbonBackgroundImport.Image = global::Evsavo.Properties.Resources._2_import;
            this.toolRibbonBackgroundImport.ImageDisabled = global::Evsavo.Properties.Resources._2_import__disabled;
            this.toolRibbonBackgroundImport.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.eRight;
            this.toolRibbonBackgroundImport.ImageOffset = 3;
            this.toolRibbonBackgroundImport.IsPressed = false;
            this.toolRibbonBackgroundImport.KeepPress = false;
            this.toolRibbonBackgroundImport.Location = new System.Drawing.Point(66, 10);
            this.toolRibbonBackgroundImport.MaxImageSize = new System.Drawing.Point(0, 24);
            this.toolRibbonBackgroundImport.MenuPos = new System.Drawing.Point(0, 0);
            this.toolRibbonBackgroundImport.Name = "toolRibbonBackgroundImport";
            this.toolRibbonBackgroundImport.Radius = 4;
            this.toolRibbonBackgroundImport.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.eShowall;
            this.toolRibbonBackgroundImport.Size = new System.Drawing.Size(83, 30);
            this.toolRibbonBackgroundImport.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.eNone;
            this.toolRibbonBackgroundImport.SplitDistance = 0;
            this.toolRibbonBackgroundImport.TabIndex = 0;
            this.toolRibbonBackgroundImport.Text = "画像読込";
            this.toolRibbonBackgroundImport.Title = "";
            this.toolRibbonBackgroundImport.UseVisualStyleBackColor = true;
            this.toolRibbonBackgroundImport.Click += new System.EventHandler(this.menuBackgroundFromFile_Click);
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ribbonPanel1.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
            this.ribbonPanel1.BorderLeftRight = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.ribbonPanel1.BorderTopBottom = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(215)))), ((int)(((byte)(238)))));
            this.ribbonPanel1.Caption = "";
            this.ribbonPanel1.Controls.Add(this.toolRibbonFileNew);
            this.ribbonPanel1.Controls.Add(this.toolRibbonFileSave);
            this.ribbonPanel1.Controls.Add(this.toolRibbonFileOpen);
            this.ribbonPanel1.Controls.Add(this.toolRibbonFileSaveToPDF);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonPanel1.LeftLine = false;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 24);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Opacity = 255;
            this.ribbonPanel1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ribbonPanel1.RightLine = false;
            this.ribbonPanel1.Size = new System.Drawing.Size(160, 90);
            this.ribbonPanel1.Speed = 8;
            this.ribbonPanel1.SpliterPaddingLeft = 5;
            this.ribbonPanel1.SpliterPaddingRight = 5;
            this.ribbonPanel1.TabIndex = 4;
            this.ribbonPanel1.Visible = false;
            // 
            // toolRibbonFileNew
            // 
            this.toolRibbonFileNew.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.None;
            this.toolRibbonFileNew.BackColor = System.Drawing.Color.Transparent;
            this.toolRibbonFileNew.Checked = false;
            this.toolRibbonFileNew.ColorBase = System.Drawing.Color.Transparent;
            this.toolRibbonFileNew.ColorBaseStroke = System.Drawing.Color.Transparent;
            this.toolRibbonFileNew.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.toolRibbonFileNew.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.toolRibbonFileNew.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.toolRibbonFileNew.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.toolRibbonFileNew.FadingSpeed = 20;
            this.toolRibbonFileNew.FlatAppearance.BorderSize = 0;
            this.toolRibbonFileNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolRibbonFileNew.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolRibbonFileNew.ForeColor = System.Drawing.Color.Black;
            this.toolRibbonFileNew.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.GpsNone;
            this.toolRibbonFileNew.Image = global::Evsavo.Properties.Resources._1_new;
            this.toolRibbonFileNew.ImageDisabled = global::Evsavo.Properties.Resources._1_new_disabled;
            this.toolRibbonFileNew.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.eBottom;
            this.toolRibbonFileNew.ImageOffset = 3;
            this.toolRibbonFileNew.IsPressed = false;
            this.toolRibbonFileNew.KeepPress = false;
            this.toolRibbonFileNew.Location = new System.Drawing.Point(6, 10);
            this.toolRibbonFileNew.MaxImageSize = new System.Drawing.Point(40, 0);
            this.toolRibbonFileNew.MenuPos = new System.Drawing.Point(0, 0);
            this.toolRibbonFileNew.Name = "toolRibbonFileNew";
            this.toolRibbonFileNew.Radius = 4;
            this.toolRibbonFileNew.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.eNoframe;
            this.toolRibbonFileNew.Size = new System.Drawing.Size(60, 64);
            this.toolRibbonFileNew.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.eNone;
            this.toolRibbonFileNew.SplitDistance = 0;
            this.toolRibbonFileNew.TabIndex = 2;
            this.toolRibbonFileNew.Text = "新規作成";
            this.toolRibbonFileNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolRibbonFileNew.Title = "";
            this.toolRibbonFileNew.UseVisualStyleBackColor = true;
            this.toolRibbonFileNew.Click += new System.EventHandler(this.menuFileNew_Click_TMP);
            // 
            // toolRibbonFileSave
            // 
            this.toolRibbonFileSave.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.None;
            this.toolRibbonFileSave.BackColor = System.Drawing.Color.Transparent;
            this.toolRibbonFileSave.Checked = false;
            this.toolRibbonFileSave.ColorBase = System.Drawing.Color.Transparent;
            this.toolRibbonFileSave.ColorBaseStroke = System.Drawing.Color.Transparent;
            this.toolRibbonFileSave.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.toolRibbonFileSave.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.toolRibbonFileSave.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.toolRibbonFileSave.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.toolRibbonFileSave.FadingSpeed = 20;
            this.toolRibbonFileSave.FlatAppearance.BorderSize = 0;
            this.toolRibbonFileSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolRibbonFileSave.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolRibbonFileSave.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.GpsNone;
            this.toolRibbonFileSave.Image = global::Evsavo.Properties.Resources._1_save;
            this.toolRibbonFileSave.ImageDisabled = global::Evsavo.Properties.Resources._1_save_disabled;
            this.toolRibbonFileSave.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.eRight;
            this.toolRibbonFileSave.ImageOffset = 3;
            this.toolRibbonFileSave.IsPressed = false;
            this.toolRibbonFileSave.KeepPress = false;
            this.toolRibbonFileSave.Location = new System.Drawing.Point(70, 31);
            this.toolRibbonFileSave.MaxImageSize = new System.Drawing.Point(0, 16);
            this.toolRibbonFileSave.MenuPos = new System.Drawing.Point(0, 0);
            this.toolRibbonFileSave.Name = "toolRibbonFileSave";
            this.toolRibbonFileSave.Radius = 4;
            this.toolRibbonFileSave.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.eShowall;
            this.toolRibbonFileSave.Size = new System.Drawing.Size(86, 22);
            this.toolRibbonFileSave.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.eNone;
            this.toolRibbonFileSave.SplitDistance = 0;
            this.toolRibbonFileSave.TabIndex = 0;
            this.toolRibbonFileSave.Text = "上書保存";
            this.toolRibbonFileSave.Title = "";
            this.toolRibbonFileSave.UseVisualStyleBackColor = true;
            this.toolRibbonFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
            // 
            // toolRibbonFileOpen
            // 
            this.toolRibbonFileOpen.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.None;
            this.toolRibbonFileOpen.BackColor = System.Drawing.Color.Transparent;
            this.toolRibbonFileOpen.Checked = false;
            this.toolRibbonFileOpen.ColorBase = System.Drawing.Color.Transparent;
            this.toolRibbonFileOpen.ColorBaseStroke = System.Drawing.Color.Transparent;
            this.toolRibbonFileOpen.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.toolRibbonFileOpen.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.toolRibbonFileOpen.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.toolRibbonFileOpen.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.toolRibbonFileOpen.FadingSpeed = 20;
            this.toolRibbonFileOpen.FlatAppearance.BorderSize = 0;
            this.toolRibbonFileOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolRibbonFileOpen.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolRibbonFileOpen.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.GpsNone;
            this.toolRibbonFileOpen.Image = global::Evsavo.Properties.Resources._1_open;
            this.toolRibbonFileOpen.ImageDisabled = global::Evsavo.Properties.Resources._1_open_disabled;
            this.toolRibbonFileOpen.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.eRight;
            this.toolRibbonFileOpen.ImageOffset = 3;
            this.toolRibbonFileOpen.IsPressed = false;
            this.toolRibbonFileOpen.KeepPress = false;
            this.toolRibbonFileOpen.Location = new System.Drawing.Point(70, 5);
            this.toolRibbonFileOpen.MaxImageSize = new System.Drawing.Point(0, 16);
            this.toolRibbonFileOpen.MenuPos = new System.Drawing.Point(0, 0);
            this.toolRibbonFileOpen.Name = "toolRibbonFileOpen";
            this.toolRibbonFileOpen.Radius = 4;
            this.toolRibbonFileOpen.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.eShowall;
            this.toolRibbonFileOpen.Size = new System.Drawing.Size(86, 22);
            this.toolRibbonFileOpen.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.eNone;
            this.toolRibbonFileOpen.SplitDistance = 0;
            this.toolRibbonFileOpen.TabIndex = 0;
            this.toolRibbonFileOpen.Text = "開く";
            this.toolRibbonFileOpen.Title = "";
            this.toolRibbonFileOpen.UseVisualStyleBackColor = true;
            this.toolRibbonFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            // 
            // toolRibbonFileSaveToPDF
            // 
            this.toolRibbonFileSaveToPDF.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.None;
            this.toolRibbonFileSaveToPDF.BackColor = System.Drawing.Color.Transparent;
            this.toolRibbonFileSaveToPDF.Checked = false;
            this.toolRibbonFileSaveToPDF.ColorBase = System.Drawing.Color.Transparent;
            this.toolRibbonFileSaveToPDF.ColorBaseStroke = System.Drawing.Color.Transparent;
            this.toolRibbonFileSaveToPDF.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.toolRibbonFileSaveToPDF.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.toolRibbonFileSaveToPDF.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.toolRibbonFileSaveToPDF.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.toolRibbonFileSaveToPDF.FadingSpeed = 20;
            this.toolRibbonFileSaveToPDF.FlatAppearance.BorderSize = 0;
            this.toolRibbonFileSaveToPDF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolRibbonFileSaveToPDF.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolRibbonFileSaveToPDF.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.GpsNone;
            this.toolRibbonFileSaveToPDF.Image = global::Evsavo.Properties.Resources.SaveAsPDF;
            this.toolRibbonFileSaveToPDF.ImageDisabled = global::Evsavo.Properties.Resources.SaveAsPDFDisabled;
            this.toolRibbonFileSaveToPDF.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.eRight;
            this.toolRibbonFileSaveToPDF.ImageOffset = 3;
            this.toolRibbonFileSaveToPDF.IsPressed = false;
            this.toolRibbonFileSaveToPDF.KeepPress = false;
            this.toolRibbonFileSaveToPDF.Location = new System.Drawing.Point(70, 57);
            this.toolRibbonFileSaveToPDF.MaxImageSize = new System.Drawing.Point(0, 16);
            this.toolRibbonFileSaveToPDF.MenuPos = new System.Drawing.Point(0, 0);
            this.toolRibbonFileSaveToPDF.Name = "toolRibbonFileSaveToPDF";
            this.toolRibbonFileSaveToPDF.Radius = 4;
            this.toolRibbonFileSaveToPDF.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.eShowall;
            this.toolRibbonFileSaveToPDF.Size = new System.Drawing.Size(86, 22);
            this.toolRibbonFileSaveToPDF.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.eNone;
            this.toolRibbonFileSaveToPDF.SplitDistance = 0;
            this.toolRibbonFileSaveToPDF.TabIndex = 0;
            this.toolRibbonFileSaveToPDF.Text = "PDFで保存";
            this.toolRibbonFileSaveToPDF.Title = "";
            this.toolRibbonFileSaveToPDF.UseVisualStyleBackColor = true;
            this.toolRibbonFileSaveToPDF.Click += new System.EventHandler(this.menuFileSaveToPDF_Click);
            // 
            // MainFrame
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1370, 749);
            this.Controls.Add(this.toolStripContainer);
            this.Controls.Add(this.panel100);
            this.Controls.Add(this.itiStatusBar);
            this.Enabled = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.itiMenuBar;
            this.Name = "MainFrame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "すごい位置合わせPRO7";
            this.Load += new System.EventHandler(this.MainFrame_Load);
            this.Shown += new System.EventHandler(this.MainFrame_Shown);
            this.SizeChanged += new System.EventHandler(this.MainFrame_SizeChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainFrame_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainFrame_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainFrame_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainFrame_KeyUp);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Mainframe_PreviewKeyDown);
            this.itiStatusBar.ResumeLayout(false);
            this.itiStatusBar.PerformLayout();
            this.itiMenuBar.ResumeLayout(false);
            this.itiMenuBar.PerformLayout();
            this.menuStripVirtualHandProperty.ResumeLayout(false);
            this.menuStripVirtualHandProperty.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mozToolbar)).EndInit();
            this.mozToolbar.ResumeLayout(false);
            this.splitContainerView.Panel1.ResumeLayout(false);
            this.splitContainerView.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerView)).EndInit();
            this.splitContainerView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_prpPanelBar)).EndInit();
            this.m_prpPanelBar.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabControl.PerformLayout();
            this.contextObjectView.ResumeLayout(false);
            this.contextTableColumn.ResumeLayout(false);
            this.contextTableRow.ResumeLayout(false);
            this.contextTableCell.ResumeLayout(false);
            this.panel100.ResumeLayout(false);
            this.panel100.PerformLayout();
            this.ribbonPanel8.ResumeLayout(false);
            this.ribbonPanel7.ResumeLayout(false);
            this.ribbonPanel6.ResumeLayout(false);
            this.ribbonPanel5.ResumeLayout(false);
            this.ribbonPanel4.ResumeLayout(false);
            this.ribbonPanel3.ResumeLayout(false);
            this.ribbonPanel2.ResumeLayout(false);
            this.ribbonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
