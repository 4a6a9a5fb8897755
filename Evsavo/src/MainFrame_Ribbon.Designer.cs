namespace Evsavo
{
   partial class MainFrame: System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
   {
      private void InitializeComponentPart4()
      {
         this.toolRibbonEditAutoTable.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonEditAutoTable.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonEditAutoTable.FadingSpeed = 20;
         this.toolRibbonEditAutoTable.FlatAppearance.BorderSize = 0;
         this.toolRibbonEditAutoTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonEditAutoTable.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonEditAutoTable.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonEditAutoTable.Image = global::Evsavo.Properties.Resources._8_3;
         this.toolRibbonEditAutoTable.ImageDisabled = global::Evsavo.Properties.Resources._8_3_disabled;
         this.toolRibbonEditAutoTable.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Top;
         this.toolRibbonEditAutoTable.ImageOffset = 3;
         this.toolRibbonEditAutoTable.IsPressed = false;
         this.toolRibbonEditAutoTable.KeepPress = false;
         this.toolRibbonEditAutoTable.Location = new System.Drawing.Point(86, 10);
         this.toolRibbonEditAutoTable.MaxImageSize = new System.Drawing.Point(0, 24);
         this.toolRibbonEditAutoTable.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonEditAutoTable.Name = "toolRibbonEditAutoTable";
         this.toolRibbonEditAutoTable.Radius = 4;
         this.toolRibbonEditAutoTable.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.Yes;
         this.toolRibbonEditAutoTable.Size = new System.Drawing.Size(123, 30);
         this.toolRibbonEditAutoTable.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonEditAutoTable.SplitDistance = 0;
         this.toolRibbonEditAutoTable.TabIndex = 0;
         this.toolRibbonEditAutoTable.Text = "自動表認識";
         this.toolRibbonEditAutoTable.Title = "";
         this.toolRibbonEditAutoTable.UseVisualStyleBackColor = true;
         this.toolRibbonEditAutoTable.Click += new System.EventHandler(this.toolStripObjectRecogRegion_Click);
         // 
         // toolRibbonEditReplace
         // 
         this.toolRibbonEditReplace.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonEditReplace.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonEditReplace.Checked = false;
         this.toolRibbonEditReplace.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonEditReplace.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonEditReplace.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonEditReplace.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonEditReplace.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonEditReplace.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonEditReplace.FadingSpeed = 20;
         this.toolRibbonEditReplace.FlatAppearance.BorderSize = 0;
         this.toolRibbonEditReplace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonEditReplace.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonEditReplace.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonEditReplace.Image = global::Evsavo.Properties.Resources._8_2;
         this.toolRibbonEditReplace.ImageDisabled = global::Evsavo.Properties.Resources._8_2_disabled;
         this.toolRibbonEditReplace.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Top;
         this.toolRibbonEditReplace.ImageOffset = 3;
         this.toolRibbonEditReplace.IsPressed = false;
         this.toolRibbonEditReplace.KeepPress = false;
         this.toolRibbonEditReplace.Location = new System.Drawing.Point(15, 44);
         this.toolRibbonEditReplace.MaxImageSize = new System.Drawing.Point(0, 24);
         this.toolRibbonEditReplace.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonEditReplace.Name = "toolRibbonEditReplace";
         this.toolRibbonEditReplace.Radius = 4;
         this.toolRibbonEditReplace.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.Yes;
         this.toolRibbonEditReplace.Size = new System.Drawing.Size(65, 30);
         this.toolRibbonEditReplace.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonEditReplace.SplitDistance = 0;
         this.toolRibbonEditReplace.TabIndex = 0;
         this.toolRibbonEditReplace.Text = "置換";
         this.toolRibbonEditReplace.Title = "";
         this.toolRibbonEditReplace.UseVisualStyleBackColor = true;
         this.toolRibbonEditReplace.Click += new System.EventHandler(this.menuEditReplaceText_Click);
         // 
         // toolRibbonEditSearch
         // 
         this.toolRibbonEditSearch.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonEditSearch.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonEditSearch.Checked = false;
         this.toolRibbonEditSearch.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonEditSearch.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonEditSearch.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonEditSearch.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonEditSearch.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonEditSearch.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonEditSearch.FadingSpeed = 20;
         this.toolRibbonEditSearch.FlatAppearance.BorderSize = 0;
         this.toolRibbonEditSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonEditSearch.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonEditSearch.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonEditSearch.Image = global::Evsavo.Properties.Resources._8_1;
         this.toolRibbonEditSearch.ImageDisabled = global::Evsavo.Properties.Resources._8_1_disabled;
         this.toolRibbonEditSearch.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Top;
         this.toolRibbonEditSearch.ImageOffset = 3;
         this.toolRibbonEditSearch.IsPressed = false;
         this.toolRibbonEditSearch.KeepPress = false;
         this.toolRibbonEditSearch.Location = new System.Drawing.Point(15, 10);
         this.toolRibbonEditSearch.MaxImageSize = new System.Drawing.Point(0, 24);
         this.toolRibbonEditSearch.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonEditSearch.Name = "toolRibbonEditSearch";
         this.toolRibbonEditSearch.Radius = 4;
         this.toolRibbonEditSearch.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.Yes;
         this.toolRibbonEditSearch.Size = new System.Drawing.Size(65, 30);
         this.toolRibbonEditSearch.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonEditSearch.SplitDistance = 0;
         this.toolRibbonEditSearch.TabIndex = 0;
         this.toolRibbonEditSearch.Text = "検索";
         this.toolRibbonEditSearch.Title = "";
         this.toolRibbonEditSearch.UseVisualStyleBackColor = true;
         this.toolRibbonEditSearch.Click += new System.EventHandler(this.menuEditFindText_Click);
         // 
         // ribbonPanel7
         // 
         this.ribbonPanel7.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
         this.ribbonPanel7.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
         this.ribbonPanel7.BorderLeftRight = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
         this.ribbonPanel7.BorderTopBottom = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(215)))), ((int)(((byte)(238)))));
         this.ribbonPanel7.Caption = "";
         this.ribbonPanel7.Controls.Add(this.toolRibbonFilePrint);
         this.ribbonPanel7.Controls.Add(this.toolRibbonFilePrintBackground);
         this.ribbonPanel7.Controls.Add(this.toolRibbonFilePrintPosition);
         this.ribbonPanel7.Controls.Add(this.toolRibbonFilePrintPreview);
         this.ribbonPanel7.Dock = System.Windows.Forms.DockStyle.Left;
         this.ribbonPanel7.LeftLine = true;
         this.ribbonPanel7.Location = new System.Drawing.Point(752, 24);
         this.ribbonPanel7.Name = "ribbonPanel7";
         this.ribbonPanel7.Opacity = 255;
         this.ribbonPanel7.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
         this.ribbonPanel7.RightLine = false;
         this.ribbonPanel7.Size = new System.Drawing.Size(156, 90);
         this.ribbonPanel7.Speed = 8;
         this.ribbonPanel7.SpliterPaddingLeft = 5;
         this.ribbonPanel7.SpliterPaddingRight = 5;
         this.ribbonPanel7.TabIndex = 10;
         this.ribbonPanel7.Visible = false;
         // 
         // toolRibbonFilePrint
         // 
         this.toolRibbonFilePrint.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonFilePrint.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonFilePrint.Checked = false;
         this.toolRibbonFilePrint.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonFilePrint.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonFilePrint.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonFilePrint.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonFilePrint.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonFilePrint.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonFilePrint.FadingSpeed = 20;
         this.toolRibbonFilePrint.FlatAppearance.BorderSize = 0;
         this.toolRibbonFilePrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonFilePrint.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonFilePrint.ForeColor = System.Drawing.Color.Black;
         this.toolRibbonFilePrint.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonFilePrint.Image = global::Evsavo.Properties.Resources._7_print;
         this.toolRibbonFilePrint.ImageDisabled = global::Evsavo.Properties.Resources._7_print_disabled;
         this.toolRibbonFilePrint.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
         this.toolRibbonFilePrint.ImageOffset = 3;
         this.toolRibbonFilePrint.IsPressed = false;
         this.toolRibbonFilePrint.KeepPress = false;
         this.toolRibbonFilePrint.Location = new System.Drawing.Point(3, 10);
         this.toolRibbonFilePrint.MaxImageSize = new System.Drawing.Point(40, 0);
         this.toolRibbonFilePrint.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonFilePrint.Name = "toolRibbonFilePrint";
         this.toolRibbonFilePrint.Radius = 4;
         this.toolRibbonFilePrint.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.No;
         this.toolRibbonFilePrint.Size = new System.Drawing.Size(60, 64);
         this.toolRibbonFilePrint.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonFilePrint.SplitDistance = 0;
         this.toolRibbonFilePrint.TabIndex = 2;
         this.toolRibbonFilePrint.Text = "印刷";
         this.toolRibbonFilePrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolRibbonFilePrint.Title = "";
         this.toolRibbonFilePrint.UseVisualStyleBackColor = true;
         this.toolRibbonFilePrint.Click += new System.EventHandler(this.toolStripFilePrint_Click);
         // 
         // toolRibbonFilePrintBackground
         // 
         this.toolRibbonFilePrintBackground.Arrow = RibbonStyle.RibbonMenuCheckBox.e_arrow.Off;
         this.toolRibbonFilePrintBackground.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonFilePrintBackground.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonFilePrintBackground.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonFilePrintBackground.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonFilePrintBackground.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonFilePrintBackground.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonFilePrintBackground.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonFilePrintBackground.FadingSpeed = 20;
         this.toolRibbonFilePrintBackground.FlatAppearance.BorderSize = 0;
         this.toolRibbonFilePrintBackground.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonFilePrintBackground.GroupPos = RibbonStyle.RibbonMenuCheckBox.e_groupPos.Left;
         this.toolRibbonFilePrintBackground.ImageChecked = global::Evsavo.Properties.Resources._checked;
         this.toolRibbonFilePrintBackground.ImageLocation = RibbonStyle.RibbonMenuCheckBox.e_imagelocation.Top;
         this.toolRibbonFilePrintBackground.ImageOffset = 3;
         this.toolRibbonFilePrintBackground.ImageUnchecked = global::Evsavo.Properties.Resources._unchecked;
         this.toolRibbonFilePrintBackground.IsPressed = false;
         this.toolRibbonFilePrintBackground.KeepPress = false;
         this.toolRibbonFilePrintBackground.Location = new System.Drawing.Point(66, 58);
         this.toolRibbonFilePrintBackground.MaxImageSize = new System.Drawing.Point(0, 16);
         this.toolRibbonFilePrintBackground.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonFilePrintBackground.Name = "toolRibbonFilePrintBackground";
         this.toolRibbonFilePrintBackground.Radius = 4;
         this.toolRibbonFilePrintBackground.ShowBase = RibbonStyle.RibbonMenuCheckBox.e_showbase.Yes;
         this.toolRibbonFilePrintBackground.Size = new System.Drawing.Size(84, 22);
         this.toolRibbonFilePrintBackground.SplitButton = RibbonStyle.RibbonMenuCheckBox.e_splitbutton.No;
         this.toolRibbonFilePrintBackground.SplitDistance = 0;
         this.toolRibbonFilePrintBackground.TabIndex = 0;
         this.toolRibbonFilePrintBackground.Text = "背景も印刷";
         this.toolRibbonFilePrintBackground.Title = "";
         this.toolRibbonFilePrintBackground.UseVisualStyleBackColor = true;
         this.toolRibbonFilePrintBackground.Click += new System.EventHandler(this.menuFilePrintWithBackground_Click);
         // 
         // toolRibbonFilePrintPosition
         // 
         this.toolRibbonFilePrintPosition.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonFilePrintPosition.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonFilePrintPosition.Checked = false;
         this.toolRibbonFilePrintPosition.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonFilePrintPosition.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonFilePrintPosition.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonFilePrintPosition.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonFilePrintPosition.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonFilePrintPosition.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonFilePrintPosition.FadingSpeed = 20;
         this.toolRibbonFilePrintPosition.FlatAppearance.BorderSize = 0;
         this.toolRibbonFilePrintPosition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonFilePrintPosition.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonFilePrintPosition.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonFilePrintPosition.Image = global::Evsavo.Properties.Resources._7_3;
         this.toolRibbonFilePrintPosition.ImageDisabled = global::Evsavo.Properties.Resources._7_3_disabled;
         this.toolRibbonFilePrintPosition.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Top;
         this.toolRibbonFilePrintPosition.ImageOffset = 3;
         this.toolRibbonFilePrintPosition.IsPressed = false;
         this.toolRibbonFilePrintPosition.KeepPress = false;
         this.toolRibbonFilePrintPosition.Location = new System.Drawing.Point(66, 31);
         this.toolRibbonFilePrintPosition.MaxImageSize = new System.Drawing.Point(0, 16);
         this.toolRibbonFilePrintPosition.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonFilePrintPosition.Name = "toolRibbonFilePrintPosition";
         this.toolRibbonFilePrintPosition.Radius = 4;
         this.toolRibbonFilePrintPosition.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.Yes;
         this.toolRibbonFilePrintPosition.Size = new System.Drawing.Size(84, 22);
         this.toolRibbonFilePrintPosition.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonFilePrintPosition.SplitDistance = 0;
         this.toolRibbonFilePrintPosition.TabIndex = 0;
         this.toolRibbonFilePrintPosition.Text = "位置調整";
         this.toolRibbonFilePrintPosition.Title = "";
         this.toolRibbonFilePrintPosition.UseVisualStyleBackColor = true;
         this.toolRibbonFilePrintPosition.Click += new System.EventHandler(this.menuFilePrintAdjust_Click);
         // 
         // toolRibbonFilePrintPreview
         // 
         this.toolRibbonFilePrintPreview.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonFilePrintPreview.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonFilePrintPreview.Checked = false;
         this.toolRibbonFilePrintPreview.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonFilePrintPreview.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonFilePrintPreview.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonFilePrintPreview.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonFilePrintPreview.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonFilePrintPreview.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonFilePrintPreview.FadingSpeed = 20;
         this.toolRibbonFilePrintPreview.FlatAppearance.BorderSize = 0;
         this.toolRibbonFilePrintPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonFilePrintPreview.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonFilePrintPreview.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonFilePrintPreview.Image = global::Evsavo.Properties.Resources._7_2;
         this.toolRibbonFilePrintPreview.ImageDisabled = global::Evsavo.Properties.Resources._7_2_disabled;
         this.toolRibbonFilePrintPreview.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Top;
         this.toolRibbonFilePrintPreview.ImageOffset = 3;
         this.toolRibbonFilePrintPreview.IsPressed = false;
         this.toolRibbonFilePrintPreview.KeepPress = false;
         this.toolRibbonFilePrintPreview.Location = new System.Drawing.Point(66, 5);
         this.toolRibbonFilePrintPreview.MaxImageSize = new System.Drawing.Point(0, 16);
         this.toolRibbonFilePrintPreview.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonFilePrintPreview.Name = "toolRibbonFilePrintPreview";
         this.toolRibbonFilePrintPreview.Radius = 4;
         this.toolRibbonFilePrintPreview.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.Yes;
         this.toolRibbonFilePrintPreview.Size = new System.Drawing.Size(84, 22);
         this.toolRibbonFilePrintPreview.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonFilePrintPreview.SplitDistance = 0;
         this.toolRibbonFilePrintPreview.TabIndex = 0;
         this.toolRibbonFilePrintPreview.Text = "プレビュー";
         this.toolRibbonFilePrintPreview.Title = "";
         this.toolRibbonFilePrintPreview.UseVisualStyleBackColor = true;
         this.toolRibbonFilePrintPreview.Click += new System.EventHandler(this.menuFilePrintPreview_Click);
         // 
         // ribbonPanel6
         // 
         this.ribbonPanel6.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
         this.ribbonPanel6.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
         this.ribbonPanel6.BorderLeftRight = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
         this.ribbonPanel6.BorderTopBottom = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(215)))), ((int)(((byte)(238)))));
         this.ribbonPanel6.Caption = "";
         this.ribbonPanel6.Controls.Add(this.toolRibbonObjectAlignEqualizeSize);
         this.ribbonPanel6.Controls.Add(this.toolRibbonObjectAlignEqualizeHeight);
         this.ribbonPanel6.Controls.Add(this.toolRibbonObjectAlignEqualizeWidth);
         this.ribbonPanel6.Dock = System.Windows.Forms.DockStyle.Left;
         this.ribbonPanel6.LeftLine = true;
         this.ribbonPanel6.Location = new System.Drawing.Point(661, 24);
         this.ribbonPanel6.Name = "ribbonPanel6";
         this.ribbonPanel6.Opacity = 255;
         this.ribbonPanel6.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
         this.ribbonPanel6.RightLine = false;
         this.ribbonPanel6.Size = new System.Drawing.Size(102, 90);
         this.ribbonPanel6.Speed = 8;
         this.ribbonPanel6.SpliterPaddingLeft = 20;
         this.ribbonPanel6.SpliterPaddingRight = 5;
         this.ribbonPanel6.TabIndex = 9;
         this.ribbonPanel6.Visible = false;
         // 
         // toolRibbonObjectAlignEqualizeSize
         // 
         this.toolRibbonObjectAlignEqualizeSize.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonObjectAlignEqualizeSize.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeSize.Checked = false;
         this.toolRibbonObjectAlignEqualizeSize.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeSize.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeSize.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonObjectAlignEqualizeSize.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonObjectAlignEqualizeSize.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignEqualizeSize.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignEqualizeSize.FadingSpeed = 20;
         this.toolRibbonObjectAlignEqualizeSize.FlatAppearance.BorderSize = 0;
         this.toolRibbonObjectAlignEqualizeSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonObjectAlignEqualizeSize.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonObjectAlignEqualizeSize.ForeColor = System.Drawing.Color.Black;
         this.toolRibbonObjectAlignEqualizeSize.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonObjectAlignEqualizeSize.Image = global::Evsavo.Properties.Resources._6_3;
         this.toolRibbonObjectAlignEqualizeSize.ImageDisabled = global::Evsavo.Properties.Resources._6_3_disabled;
         this.toolRibbonObjectAlignEqualizeSize.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
         this.toolRibbonObjectAlignEqualizeSize.ImageOffset = 3;
         this.toolRibbonObjectAlignEqualizeSize.IsPressed = false;
         this.toolRibbonObjectAlignEqualizeSize.KeepPress = false;
         this.toolRibbonObjectAlignEqualizeSize.Location = new System.Drawing.Point(36, 44);
         this.toolRibbonObjectAlignEqualizeSize.MaxImageSize = new System.Drawing.Point(40, 0);
         this.toolRibbonObjectAlignEqualizeSize.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonObjectAlignEqualizeSize.Name = "toolRibbonObjectAlignEqualizeSize";
         this.toolRibbonObjectAlignEqualizeSize.Radius = 4;
         this.toolRibbonObjectAlignEqualizeSize.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.No;
         this.toolRibbonObjectAlignEqualizeSize.Size = new System.Drawing.Size(32, 32);
         this.toolRibbonObjectAlignEqualizeSize.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonObjectAlignEqualizeSize.SplitDistance = 0;
         this.toolRibbonObjectAlignEqualizeSize.TabIndex = 4;
         this.toolRibbonObjectAlignEqualizeSize.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolRibbonObjectAlignEqualizeSize.Title = "";
         this.toolRibbonObjectAlignEqualizeSize.UseVisualStyleBackColor = true;
         this.toolRibbonObjectAlignEqualizeSize.Click += new System.EventHandler(this.menuObjectAlignEqualizeSize_Click);
         // 
         // toolRibbonObjectAlignEqualizeHeight
         // 
         this.toolRibbonObjectAlignEqualizeHeight.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonObjectAlignEqualizeHeight.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeHeight.Checked = false;
         this.toolRibbonObjectAlignEqualizeHeight.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeHeight.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeHeight.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonObjectAlignEqualizeHeight.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonObjectAlignEqualizeHeight.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignEqualizeHeight.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignEqualizeHeight.FadingSpeed = 20;
         this.toolRibbonObjectAlignEqualizeHeight.FlatAppearance.BorderSize = 0;
         this.toolRibbonObjectAlignEqualizeHeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonObjectAlignEqualizeHeight.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonObjectAlignEqualizeHeight.ForeColor = System.Drawing.Color.Black;
         this.toolRibbonObjectAlignEqualizeHeight.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonObjectAlignEqualizeHeight.Image = global::Evsavo.Properties.Resources._6_2;
         this.toolRibbonObjectAlignEqualizeHeight.ImageDisabled = global::Evsavo.Properties.Resources._6_2_disabled;
         this.toolRibbonObjectAlignEqualizeHeight.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
         this.toolRibbonObjectAlignEqualizeHeight.ImageOffset = 3;
         this.toolRibbonObjectAlignEqualizeHeight.IsPressed = false;
         this.toolRibbonObjectAlignEqualizeHeight.KeepPress = false;
         this.toolRibbonObjectAlignEqualizeHeight.Location = new System.Drawing.Point(60, 10);
         this.toolRibbonObjectAlignEqualizeHeight.MaxImageSize = new System.Drawing.Point(40, 0);
         this.toolRibbonObjectAlignEqualizeHeight.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonObjectAlignEqualizeHeight.Name = "toolRibbonObjectAlignEqualizeHeight";
         this.toolRibbonObjectAlignEqualizeHeight.Radius = 4;
         this.toolRibbonObjectAlignEqualizeHeight.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.No;
         this.toolRibbonObjectAlignEqualizeHeight.Size = new System.Drawing.Size(32, 32);
         this.toolRibbonObjectAlignEqualizeHeight.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonObjectAlignEqualizeHeight.SplitDistance = 0;
         this.toolRibbonObjectAlignEqualizeHeight.TabIndex = 4;
         this.toolRibbonObjectAlignEqualizeHeight.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolRibbonObjectAlignEqualizeHeight.Title = "";
         this.toolRibbonObjectAlignEqualizeHeight.UseVisualStyleBackColor = true;
         this.toolRibbonObjectAlignEqualizeHeight.Click += new System.EventHandler(this.menuObjectAlignEqualizeHeight_Click);
         // 
         // toolRibbonObjectAlignEqualizeWidth
         // 
         this.toolRibbonObjectAlignEqualizeWidth.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonObjectAlignEqualizeWidth.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeWidth.Checked = false;
         this.toolRibbonObjectAlignEqualizeWidth.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeWidth.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeWidth.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonObjectAlignEqualizeWidth.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonObjectAlignEqualizeWidth.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignEqualizeWidth.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignEqualizeWidth.FadingSpeed = 20;
         this.toolRibbonObjectAlignEqualizeWidth.FlatAppearance.BorderSize = 0;
         this.toolRibbonObjectAlignEqualizeWidth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonObjectAlignEqualizeWidth.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonObjectAlignEqualizeWidth.ForeColor = System.Drawing.Color.Black;
         this.toolRibbonObjectAlignEqualizeWidth.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonObjectAlignEqualizeWidth.Image = global::Evsavo.Properties.Resources._6_1;
         this.toolRibbonObjectAlignEqualizeWidth.ImageDisabled = global::Evsavo.Properties.Resources._6_1_disabled;
         this.toolRibbonObjectAlignEqualizeWidth.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
         this.toolRibbonObjectAlignEqualizeWidth.ImageOffset = 3;
         this.toolRibbonObjectAlignEqualizeWidth.IsPressed = false;
         this.toolRibbonObjectAlignEqualizeWidth.KeepPress = false;
         this.toolRibbonObjectAlignEqualizeWidth.Location = new System.Drawing.Point(13, 10);
         this.toolRibbonObjectAlignEqualizeWidth.MaxImageSize = new System.Drawing.Point(40, 0);
         this.toolRibbonObjectAlignEqualizeWidth.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonObjectAlignEqualizeWidth.Name = "toolRibbonObjectAlignEqualizeWidth";
         this.toolRibbonObjectAlignEqualizeWidth.Radius = 4;
         this.toolRibbonObjectAlignEqualizeWidth.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.No;
         this.toolRibbonObjectAlignEqualizeWidth.Size = new System.Drawing.Size(32, 32);
         this.toolRibbonObjectAlignEqualizeWidth.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonObjectAlignEqualizeWidth.SplitDistance = 0;
         this.toolRibbonObjectAlignEqualizeWidth.TabIndex = 3;
         this.toolRibbonObjectAlignEqualizeWidth.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolRibbonObjectAlignEqualizeWidth.Title = "";
         this.toolRibbonObjectAlignEqualizeWidth.UseVisualStyleBackColor = true;
         this.toolRibbonObjectAlignEqualizeWidth.Click += new System.EventHandler(this.menuObjectAlignEqualizeWidth_Click);
         // 
         // ribbonPanel5
         // 
         this.ribbonPanel5.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
         this.ribbonPanel5.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
         this.ribbonPanel5.BorderLeftRight = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
         this.ribbonPanel5.BorderTopBottom = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(215)))), ((int)(((byte)(238)))));
         this.ribbonPanel5.Caption = "";
         this.ribbonPanel5.Controls.Add(this.toolRibbonObjectAlignCenter);
         this.ribbonPanel5.Controls.Add(this.toolRibbonObjectAlignEqualizeHorzSpace);
         this.ribbonPanel5.Dock = System.Windows.Forms.DockStyle.Left;
         this.ribbonPanel5.LeftLine = true;
         this.ribbonPanel5.Location = new System.Drawing.Point(570, 24);
         this.ribbonPanel5.Name = "ribbonPanel5";
         this.ribbonPanel5.Opacity = 255;
         this.ribbonPanel5.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
         this.ribbonPanel5.RightLine = false;
         this.ribbonPanel5.Size = new System.Drawing.Size(46, 90);
         this.ribbonPanel5.Speed = 8;
         this.ribbonPanel5.SpliterPaddingLeft = 20;
         this.ribbonPanel5.SpliterPaddingRight = 20;
         this.ribbonPanel5.TabIndex = 8;
         this.ribbonPanel5.Visible = false;
         // 
         // toolRibbonObjectAlignCenter
         // 
         this.toolRibbonObjectAlignCenter.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonObjectAlignCenter.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignCenter.Checked = false;
         this.toolRibbonObjectAlignCenter.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignCenter.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignCenter.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonObjectAlignCenter.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonObjectAlignCenter.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignCenter.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignCenter.FadingSpeed = 20;
         this.toolRibbonObjectAlignCenter.FlatAppearance.BorderSize = 0;
         this.toolRibbonObjectAlignCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonObjectAlignCenter.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonObjectAlignCenter.ForeColor = System.Drawing.Color.Black;
         this.toolRibbonObjectAlignCenter.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonObjectAlignCenter.Image = global::Evsavo.Properties.Resources._5_2;
         this.toolRibbonObjectAlignCenter.ImageDisabled = global::Evsavo.Properties.Resources._5_2_disabled;
         this.toolRibbonObjectAlignCenter.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
         this.toolRibbonObjectAlignCenter.ImageOffset = 3;
         this.toolRibbonObjectAlignCenter.IsPressed = false;
         this.toolRibbonObjectAlignCenter.KeepPress = false;
         this.toolRibbonObjectAlignCenter.Location = new System.Drawing.Point(7, 44);
         this.toolRibbonObjectAlignCenter.MaxImageSize = new System.Drawing.Point(40, 0);
         this.toolRibbonObjectAlignCenter.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonObjectAlignCenter.Name = "toolRibbonObjectAlignCenter";
         this.toolRibbonObjectAlignCenter.Radius = 4;
         this.toolRibbonObjectAlignCenter.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.No;
         this.toolRibbonObjectAlignCenter.Size = new System.Drawing.Size(32, 32);
         this.toolRibbonObjectAlignCenter.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonObjectAlignCenter.SplitDistance = 0;
         this.toolRibbonObjectAlignCenter.TabIndex = 4;
         this.toolRibbonObjectAlignCenter.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolRibbonObjectAlignCenter.Title = "";
         this.toolRibbonObjectAlignCenter.UseVisualStyleBackColor = true;
         this.toolRibbonObjectAlignCenter.Click += new System.EventHandler(this.menuObjectAlignCenter_Click);
         // 
         // toolRibbonObjectAlignEqualizeHorzSpace
         // 
         this.toolRibbonObjectAlignEqualizeHorzSpace.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonObjectAlignEqualizeHorzSpace.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeHorzSpace.Checked = false;
         this.toolRibbonObjectAlignEqualizeHorzSpace.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeHorzSpace.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeHorzSpace.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonObjectAlignEqualizeHorzSpace.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonObjectAlignEqualizeHorzSpace.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignEqualizeHorzSpace.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignEqualizeHorzSpace.FadingSpeed = 20;
         this.toolRibbonObjectAlignEqualizeHorzSpace.FlatAppearance.BorderSize = 0;
         this.toolRibbonObjectAlignEqualizeHorzSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonObjectAlignEqualizeHorzSpace.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonObjectAlignEqualizeHorzSpace.ForeColor = System.Drawing.Color.Black;
         this.toolRibbonObjectAlignEqualizeHorzSpace.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonObjectAlignEqualizeHorzSpace.Image = global::Evsavo.Properties.Resources._5_1;
         this.toolRibbonObjectAlignEqualizeHorzSpace.ImageDisabled = global::Evsavo.Properties.Resources._5_1_disabled;
         this.toolRibbonObjectAlignEqualizeHorzSpace.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
         this.toolRibbonObjectAlignEqualizeHorzSpace.ImageOffset = 3;
         this.toolRibbonObjectAlignEqualizeHorzSpace.IsPressed = false;
         this.toolRibbonObjectAlignEqualizeHorzSpace.KeepPress = false;
         this.toolRibbonObjectAlignEqualizeHorzSpace.Location = new System.Drawing.Point(7, 10);
         this.toolRibbonObjectAlignEqualizeHorzSpace.MaxImageSize = new System.Drawing.Point(40, 0);
         this.toolRibbonObjectAlignEqualizeHorzSpace.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonObjectAlignEqualizeHorzSpace.Name = "toolRibbonObjectAlignEqualizeHorzSpace";
         this.toolRibbonObjectAlignEqualizeHorzSpace.Radius = 4;
         this.toolRibbonObjectAlignEqualizeHorzSpace.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.No;
         this.toolRibbonObjectAlignEqualizeHorzSpace.Size = new System.Drawing.Size(32, 32);
         this.toolRibbonObjectAlignEqualizeHorzSpace.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonObjectAlignEqualizeHorzSpace.SplitDistance = 0;
         this.toolRibbonObjectAlignEqualizeHorzSpace.TabIndex = 3;
         this.toolRibbonObjectAlignEqualizeHorzSpace.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolRibbonObjectAlignEqualizeHorzSpace.Title = "";
         this.toolRibbonObjectAlignEqualizeHorzSpace.UseVisualStyleBackColor = true;
         this.toolRibbonObjectAlignEqualizeHorzSpace.Click += new System.EventHandler(this.menuObjectAlignEqualizeVertSpace_Click);
         // 
         // ribbonPanel4
         // 
         this.ribbonPanel4.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
         this.ribbonPanel4.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
         this.ribbonPanel4.BorderLeftRight = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
         this.ribbonPanel4.BorderTopBottom = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(215)))), ((int)(((byte)(238)))));
         this.ribbonPanel4.Caption = "";
         this.ribbonPanel4.Controls.Add(this.toolRibbonObjectAlignMiddle);
         this.ribbonPanel4.Controls.Add(this.toolRibbonObjectAlignEqualizeVertSpace);
         this.ribbonPanel4.Dock = System.Windows.Forms.DockStyle.Left;
         this.ribbonPanel4.LeftLine = true;
         this.ribbonPanel4.Location = new System.Drawing.Point(510, 24);
         this.ribbonPanel4.Name = "ribbonPanel4";
         this.ribbonPanel4.Opacity = 255;
         this.ribbonPanel4.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
         this.ribbonPanel4.RightLine = false;
         this.ribbonPanel4.Size = new System.Drawing.Size(56, 90);
         this.ribbonPanel4.Speed = 8;
         this.ribbonPanel4.SpliterPaddingLeft = 20;
         this.ribbonPanel4.SpliterPaddingRight = 20;
         this.ribbonPanel4.TabIndex = 7;
         this.ribbonPanel4.Visible = false;
         // 
         // toolRibbonObjectAlignMiddle
         // 
         this.toolRibbonObjectAlignMiddle.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonObjectAlignMiddle.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignMiddle.Checked = false;
         this.toolRibbonObjectAlignMiddle.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignMiddle.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignMiddle.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonObjectAlignMiddle.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonObjectAlignMiddle.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignMiddle.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignMiddle.FadingSpeed = 20;
         this.toolRibbonObjectAlignMiddle.FlatAppearance.BorderSize = 0;
         this.toolRibbonObjectAlignMiddle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonObjectAlignMiddle.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonObjectAlignMiddle.ForeColor = System.Drawing.Color.Black;
         this.toolRibbonObjectAlignMiddle.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonObjectAlignMiddle.Image = global::Evsavo.Properties.Resources._4_2;
         this.toolRibbonObjectAlignMiddle.ImageDisabled = global::Evsavo.Properties.Resources._4_2_disabled;
         this.toolRibbonObjectAlignMiddle.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
         this.toolRibbonObjectAlignMiddle.ImageOffset = 3;
         this.toolRibbonObjectAlignMiddle.IsPressed = false;
         this.toolRibbonObjectAlignMiddle.KeepPress = false;
         this.toolRibbonObjectAlignMiddle.Location = new System.Drawing.Point(12, 44);
         this.toolRibbonObjectAlignMiddle.MaxImageSize = new System.Drawing.Point(40, 0);
         this.toolRibbonObjectAlignMiddle.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonObjectAlignMiddle.Name = "toolRibbonObjectAlignMiddle";
         this.toolRibbonObjectAlignMiddle.Radius = 4;
         this.toolRibbonObjectAlignMiddle.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.No;
         this.toolRibbonObjectAlignMiddle.Size = new System.Drawing.Size(32, 32);
         this.toolRibbonObjectAlignMiddle.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonObjectAlignMiddle.SplitDistance = 0;
         this.toolRibbonObjectAlignMiddle.TabIndex = 4;
         this.toolRibbonObjectAlignMiddle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolRibbonObjectAlignMiddle.Title = "";
         this.toolRibbonObjectAlignMiddle.UseVisualStyleBackColor = true;
         this.toolRibbonObjectAlignMiddle.Click += new System.EventHandler(this.menuObjectAlignMiddle_Click);
         // 
         // toolRibbonObjectAlignEqualizeVertSpace
         // 
         this.toolRibbonObjectAlignEqualizeVertSpace.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonObjectAlignEqualizeVertSpace.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeVertSpace.Checked = false;
         this.toolRibbonObjectAlignEqualizeVertSpace.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeVertSpace.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignEqualizeVertSpace.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonObjectAlignEqualizeVertSpace.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonObjectAlignEqualizeVertSpace.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignEqualizeVertSpace.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignEqualizeVertSpace.FadingSpeed = 20;
         this.toolRibbonObjectAlignEqualizeVertSpace.FlatAppearance.BorderSize = 0;
         this.toolRibbonObjectAlignEqualizeVertSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonObjectAlignEqualizeVertSpace.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonObjectAlignEqualizeVertSpace.ForeColor = System.Drawing.Color.Black;
         this.toolRibbonObjectAlignEqualizeVertSpace.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonObjectAlignEqualizeVertSpace.Image = global::Evsavo.Properties.Resources._4_1;
         this.toolRibbonObjectAlignEqualizeVertSpace.ImageDisabled = global::Evsavo.Properties.Resources._4_1_disabled;
         this.toolRibbonObjectAlignEqualizeVertSpace.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
         this.toolRibbonObjectAlignEqualizeVertSpace.ImageOffset = 3;
         this.toolRibbonObjectAlignEqualizeVertSpace.IsPressed = false;
         this.toolRibbonObjectAlignEqualizeVertSpace.KeepPress = false;
         this.toolRibbonObjectAlignEqualizeVertSpace.Location = new System.Drawing.Point(12, 10);
         this.toolRibbonObjectAlignEqualizeVertSpace.MaxImageSize = new System.Drawing.Point(40, 0);
         this.toolRibbonObjectAlignEqualizeVertSpace.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonObjectAlignEqualizeVertSpace.Name = "toolRibbonObjectAlignEqualizeVertSpace";
         this.toolRibbonObjectAlignEqualizeVertSpace.Radius = 4;
         this.toolRibbonObjectAlignEqualizeVertSpace.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.No;
         this.toolRibbonObjectAlignEqualizeVertSpace.Size = new System.Drawing.Size(32, 32);
         this.toolRibbonObjectAlignEqualizeVertSpace.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonObjectAlignEqualizeVertSpace.SplitDistance = 0;
         this.toolRibbonObjectAlignEqualizeVertSpace.TabIndex = 3;
         this.toolRibbonObjectAlignEqualizeVertSpace.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolRibbonObjectAlignEqualizeVertSpace.Title = "";
         this.toolRibbonObjectAlignEqualizeVertSpace.UseVisualStyleBackColor = true;
         this.toolRibbonObjectAlignEqualizeVertSpace.Click += new System.EventHandler(this.menuObjectAlignEqualizeHorzSpace_Click);
         // 
         // ribbonPanel3
         // 
         this.ribbonPanel3.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
         this.ribbonPanel3.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
         this.ribbonPanel3.BorderLeftRight = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
         this.ribbonPanel3.BorderTopBottom = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(215)))), ((int)(((byte)(238)))));
         this.ribbonPanel3.Caption = "";
         this.ribbonPanel3.Controls.Add(this.toolRibbonObjectAlignRight);
         this.ribbonPanel3.Controls.Add(this.toolRibbonObjectAlignBottom);
         this.ribbonPanel3.Controls.Add(this.toolRibbonObjectAlignTop);
         this.ribbonPanel3.Controls.Add(this.toolRibbonObjectAlignLeft);
         this.ribbonPanel3.Dock = System.Windows.Forms.DockStyle.Left;
         this.ribbonPanel3.LeftLine = true;
         this.ribbonPanel3.Location = new System.Drawing.Point(376, 24);
         this.ribbonPanel3.Name = "ribbonPanel3";
         this.ribbonPanel3.Opacity = 255;
         this.ribbonPanel3.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
         this.ribbonPanel3.RightLine = false;
         this.ribbonPanel3.Size = new System.Drawing.Size(127, 90);
         this.ribbonPanel3.Speed = 8;
         this.ribbonPanel3.SpliterPaddingLeft = 5;
         this.ribbonPanel3.SpliterPaddingRight = 20;
         this.ribbonPanel3.TabIndex = 6;
         this.ribbonPanel3.Visible = false;
         // 
         // toolRibbonObjectAlignRight
         // 
         this.toolRibbonObjectAlignRight.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonObjectAlignRight.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignRight.Checked = false;
         this.toolRibbonObjectAlignRight.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignRight.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignRight.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonObjectAlignRight.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonObjectAlignRight.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignRight.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignRight.FadingSpeed = 20;
         this.toolRibbonObjectAlignRight.FlatAppearance.BorderSize = 0;
         this.toolRibbonObjectAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonObjectAlignRight.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolRibbonObjectAlignRight.ForeColor = System.Drawing.Color.Black;
         this.toolRibbonObjectAlignRight.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.Left;
         this.toolRibbonObjectAlignRight.Image = global::Evsavo.Properties.Resources._3_4;
         this.toolRibbonObjectAlignRight.ImageDisabled = global::Evsavo.Properties.Resources._3_4_disabled;
         this.toolRibbonObjectAlignRight.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
         this.toolRibbonObjectAlignRight.ImageOffset = 3;
         this.toolRibbonObjectAlignRight.IsPressed = false;
         this.toolRibbonObjectAlignRight.KeepPress = false;
         this.toolRibbonObjectAlignRight.Location = new System.Drawing.Point(87, 27);
         this.toolRibbonObjectAlignRight.MaxImageSize = new System.Drawing.Point(40, 0);
         this.toolRibbonObjectAlignRight.MenuPos = new System.Drawing.Point(0, 0);
         this.toolRibbonObjectAlignRight.Name = "toolRibbonObjectAlignRight";
         this.toolRibbonObjectAlignRight.Radius = 4;
         this.toolRibbonObjectAlignRight.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.No;
         this.toolRibbonObjectAlignRight.Size = new System.Drawing.Size(32, 32);
         this.toolRibbonObjectAlignRight.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
         this.toolRibbonObjectAlignRight.SplitDistance = 0;
         this.toolRibbonObjectAlignRight.TabIndex = 2;
         this.toolRibbonObjectAlignRight.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolRibbonObjectAlignRight.Title = "";
         this.toolRibbonObjectAlignRight.UseVisualStyleBackColor = true;
         this.toolRibbonObjectAlignRight.Click += new System.EventHandler(this.menuObjectAlignRight_Click);
         // 
         // toolRibbonObjectAlignBottom
         // 
         this.toolRibbonObjectAlignBottom.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.Off;
         this.toolRibbonObjectAlignBottom.BackColor = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignBottom.Checked = false;
         this.toolRibbonObjectAlignBottom.ColorBase = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignBottom.ColorBaseStroke = System.Drawing.Color.Transparent;
         this.toolRibbonObjectAlignBottom.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
         this.toolRibbonObjectAlignBottom.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
         this.toolRibbonObjectAlignBottom.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignBottom.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
         this.toolRibbonObjectAlignBottom.FadingSpeed = 20;
         this.toolRibbonObjectAlignBottom.FlatAppearance.BorderSize = 0;
         this.toolRibbonObjectAlignBottom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.toolRibbonObjectAlignBottom.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      }
   }
}
