namespace Evsavo {
    partial class MainFrame : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter {
        private void InitializeComponentPart3() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
            //
            // menuHelp
            //
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(72, 20);
            this.menuHelp.Text = "ヘルプ(&H)";
            this.menuHelp.Click += new System.EventHandler(this.menuParentItem_Click);

            //
            // menuHelpSearch
            //
            this.menuHelpSearch.Name = "menuHelpSearch";
            this.menuHelpSearch.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.menuHelpSearch.Size = new System.Drawing.Size(205, 22);
            this.menuHelpSearch.Text = "トピックの検索(&H)";
            this.menuHelpSearch.ToolTipText = "ヘルプ トピックの一覧を表示します。";
            this.menuHelpSearch.Click += new System.EventHandler(this.menuHelpSearch_Click);
            this.menuHelpSearch.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);

            //
            // menuHelpTutorial
            //
            this.menuHelpTutorial.Name = "menuHelpTutorial";
            this.menuHelpTutorial.Size = new System.Drawing.Size(205, 22);
            this.menuHelpTutorial.Text = "チュートリアルを開く";
            this.menuHelpTutorial.ToolTipText = "チュートリアルを開きます。";
            this.menuHelpTutorial.Click += new System.EventHandler(this.menuHelpTutorial_Click);
            this.menuHelpTutorial.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);

            //
            // menuHelpRegister
            //
            this.menuHelpRegister.Name = "menuHelpRegister";
            this.menuHelpRegister.Size = new System.Drawing.Size(205, 22);
            this.menuHelpRegister.Text = "オンラインユーザー登録";
            this.menuHelpRegister.ToolTipText = "インターネットを使用してオンラインでユーザー登録を行います。";
            this.menuHelpRegister.Click += new System.EventHandler(this.menuHelpRegister_Click);
            this.menuHelpRegister.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);

            //
            // menuHelpUpdate
            //
            this.menuHelpUpdate.Name = "menuHelpUpdate";
            this.menuHelpUpdate.Size = new System.Drawing.Size(205, 22);
            this.menuHelpUpdate.Text = "アップデートの確認";
            this.menuHelpUpdate.ToolTipText = "インターネットを使用してアップデートファイルの確認を行います。";
            this.menuHelpUpdate.Click += new System.EventHandler(this.menuHelpUpdate_Click);
            this.menuHelpUpdate.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);

            //
            // menuHelpAbout
            //
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Size = new System.Drawing.Size(205, 22);
            this.menuHelpAbout.Text = "バージョン情報(&A)...";
            this.menuHelpAbout.ToolTipText = "ソフトウェアのバージョン、および、著作権情報を表示します。";
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
            this.menuHelpAbout.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);

            // 
            // toolStripSeparator49
            // 
            this.toolStripSeparator49.Name = "toolStripSeparator49";
            this.toolStripSeparator49.Size = new System.Drawing.Size(266, 6);

            // 
            // menuStripVirtualHandProperty
            // 
            this.menuStripVirtualHandProperty.Font = new System.Drawing.Font("Meiryo UI", 8.25F);
            this.menuStripVirtualHandProperty.GripMargin = new System.Windows.Forms.Padding(1);
            this.menuStripVirtualHandProperty.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.menuStripVirtualHandProperty.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStripTitlebarProperty, this.restoreToolStripMenuItem});
            this.menuStripVirtualHandProperty.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStripVirtualHandProperty.Location = new System.Drawing.Point(0, 0);
            this.menuStripVirtualHandProperty.Name = "menuStripVirtualHandProperty";
            this.menuStripVirtualHandProperty.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.menuStripVirtualHandProperty.Size = new System.Drawing.Size(900, 24);
            this.menuStripVirtualHandProperty.TabIndex = 0;
            this.menuStripVirtualHandProperty.Text = "menuStrip1";
            // 
            // menuStripTitlebarProperty
            // 
            this.menuStripTitlebarProperty.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuStripTitlebarProperty.Name = "menuStripTitlebarProperty";
            this.menuStripTitlebarProperty.Size = new System.Drawing.Size(67, 24);
            this.menuStripTitlebarProperty.Text = "属性設定";
            this.menuStripTitlebarProperty.Click += new System.EventHandler(this.menuStripTitlebarProperty_Click);
            // 
            // restoreToolStripMenuItem
            // 
            this.restoreToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.restoreToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.restoreToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("restoreToolStripMenuItem.Image")));
            this.restoreToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            this.restoreToolStripMenuItem.Size = new System.Drawing.Size(38, 24);
            this.restoreToolStripMenuItem.Text = "Restore";
            this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);

            // 
            // toolStripContainer
            // 
            this.toolStripContainer.TopToolStripPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.Controls.Add(this.splitContainerView);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(1370, 427);
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 114);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(1370, 613);
            this.toolStripContainer.TabIndex = 3;
            this.toolStripContainer.Text = "Main Container";

            // 
            // splitContainerView
            // 
            this.splitContainerView.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitContainerView.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainerView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerView.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerView.IsSplitterFixed = true;
            this.splitContainerView.Location = new System.Drawing.Point(0, 0);
            this.splitContainerView.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerView.Name = "splitContainerView";
            // 
            // splitContainerView.Panel1
            // 
            this.splitContainerView.Panel1.Controls.Add(this.m_prpPanelBar);
            this.splitContainerView.Panel1.Controls.Add(this.mozToolbar);
            this.splitContainerView.Panel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainerView.Panel1.SizeChanged += new System.EventHandler(this.ResizeSplitContainer);
            this.splitContainerView.Panel1MinSize = 0;
            // 
            // splitContainerView.Panel2
            // 
            this.splitContainerView.Panel2.Controls.Add(this.tabControl);
            this.splitContainerView.Panel2.Controls.Add(this.horzSpliterAll);
            this.splitContainerView.Panel2.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainerView.Size = new System.Drawing.Size(910, 614);
            this.splitContainerView.SplitterDistance = 332;
            this.splitContainerView.SplitterWidth = 1;
            this.splitContainerView.TabIndex = 0;
            this.splitContainerView.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainerView_Paint);
            
            // 
            // m_prpFixSubCollapsePanel
            // 
            this.m_prpFixSubCollapsePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_prpFixSubCollapsePanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_prpFixSubCollapsePanel.EndColour = System.Drawing.Color.Green;
            this.m_prpFixSubCollapsePanel.Image = null;
            this.m_prpFixSubCollapsePanel.Location = new System.Drawing.Point(0, 726);
            this.m_prpFixSubCollapsePanel.Name = "m_prpFixSubCollapsePanel";
            this.m_prpFixSubCollapsePanel.PanelState = Evsavo.Extension.ItiCollapsePanel.PanelState.Expanded;
            this.m_prpFixSubCollapsePanel.Size = new System.Drawing.Size(345, 136);
            this.m_prpFixSubCollapsePanel.MaximumSize = this.m_prpFixSubCollapsePanel.Size;
            this.m_prpFixSubCollapsePanel.StartColour = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(109)))), ((int)(((byte)(81)))));
            this.m_prpFixSubCollapsePanel.EndColour = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(153)))), ((int)(((byte)(113)))));
            this.m_prpFixSubCollapsePanel.TabIndex = 3;
            this.m_prpFixSubCollapsePanel.TitleFont = new System.Drawing.Font("Meiryo UI", 10F);
            this.m_prpFixSubCollapsePanel.TitleFontColour = System.Drawing.Color.White;
            this.m_prpFixSubCollapsePanel.TitleText = "オブジェクトの情報";
            this.m_prpFixSubCollapsePanel.Visible = false;
            this.m_prpFixSubCollapsePanel.PanelClickShowDialogBtn += new Evsavo.Extension.ItiCollapsePanel.PanelClickShowDialogButton(this.chkUndockFixSub_Click);
            // 
            // m_prpObjListCollapsePanel
            // 
            this.m_prpObjListCollapsePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_prpObjListCollapsePanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_prpObjListCollapsePanel.EndColour = System.Drawing.Color.Green;
            this.m_prpObjListCollapsePanel.Image = null;
            this.m_prpObjListCollapsePanel.Location = new System.Drawing.Point(0, 516);
            this.m_prpObjListCollapsePanel.Name = "m_prpObjListCollapsePanel";
            this.m_prpObjListCollapsePanel.PanelState = Evsavo.Extension.ItiCollapsePanel.PanelState.Expanded;
            this.m_prpObjListCollapsePanel.Size = new System.Drawing.Size(345, 250);
            this.m_prpObjListCollapsePanel.MaximumSize = this.m_prpObjListCollapsePanel.Size;
            this.m_prpObjListCollapsePanel.StartColour = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(32)))), ((int)(((byte)(110)))));
            this.m_prpObjListCollapsePanel.EndColour = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(26)))), ((int)(((byte)(218)))));
            this.m_prpObjListCollapsePanel.TabIndex = 2;
            this.m_prpObjListCollapsePanel.TitleFont = new System.Drawing.Font("Meiryo UI", 10F);
            this.m_prpObjListCollapsePanel.TitleFontColour = System.Drawing.Color.White;
            this.m_prpObjListCollapsePanel.TitleText = "オブジェクトリスト";
            this.m_prpObjListCollapsePanel.Visible = false;
            this.m_prpObjListCollapsePanel.PanelClickShowDialogBtn += new Evsavo.Extension.ItiCollapsePanel.PanelClickShowDialogButton(this.chkUndockObjList_Click);
            this.m_prpObjListCollapsePanel.PanelStateChanged += new Evsavo.Extension.ItiCollapsePanel.PanelStateChangedEventHandler(this.m_prpObjListCollapsePanel_PanelStateChanged);
            // 
            // m_prpPanelCollapsePanel
            // 
            this.m_prpPanelCollapsePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_prpPanelCollapsePanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_prpPanelCollapsePanel.EndColour = System.Drawing.Color.Green;
            this.m_prpPanelCollapsePanel.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.m_prpPanelCollapsePanel.Image = null;
            this.m_prpPanelCollapsePanel.Location = new System.Drawing.Point(0, 8);
            this.m_prpPanelCollapsePanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_prpPanelCollapsePanel.Name = "m_prpPanelCollapsePanel";
            this.m_prpPanelCollapsePanel.PanelState = Evsavo.Extension.ItiCollapsePanel.PanelState.Expanded;
            this.m_prpPanelCollapsePanel.Size = new System.Drawing.Size(345, 480);
            this.m_prpPanelCollapsePanel.MaximumSize = this.m_prpPanelCollapsePanel.Size;
            this.m_prpPanelCollapsePanel.StartColour = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(134)))), ((int)(((byte)(178)))));
            this.m_prpPanelCollapsePanel.EndColour = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(167)))), ((int)(((byte)(202)))));
            this.m_prpPanelCollapsePanel.TabIndex = 0;
            this.m_prpPanelCollapsePanel.TitleFont = new System.Drawing.Font("Meiryo UI", 10F);
            this.m_prpPanelCollapsePanel.TitleFontColour = System.Drawing.Color.White;
            this.m_prpPanelCollapsePanel.TitleText = "属性設定";
            this.m_prpPanelCollapsePanel.Visible = false;
            this.m_prpPanelCollapsePanel.PanelClickShowDialogBtn += new Evsavo.Extension.ItiCollapsePanel.PanelClickShowDialogButton(this.chkUndockProperty_Click);

            //
            // toolStripObjectNewText
            //
            this.toolStripObjectNewText.Images.Disabled = -1;
            this.toolStripObjectNewText.Images.DisabledImage = global::Evsavo.Properties.Resources.TextObj_Disable;
            this.toolStripObjectNewText.Images.Focus = -1;
            this.toolStripObjectNewText.Images.FocusImage = global::Evsavo.Properties.Resources.TextObj_Over;
            this.toolStripObjectNewText.Images.Normal = -1;
            this.toolStripObjectNewText.Images.NormalImage = global::Evsavo.Properties.Resources.TextObj_Normal;
            this.toolStripObjectNewText.Images.Selected = -1;
            this.toolStripObjectNewText.Images.SelectedImage = global::Evsavo.Properties.Resources.TextObj_Down;
            this.toolStripObjectNewText.ItemStyle = Pabo.MozBar.MozItemStyle.Text;
            this.toolStripObjectNewText.Location = new System.Drawing.Point(2, 2);
            this.toolStripObjectNewText.Name = "toolStripObjectNewText";
            this.toolStripObjectNewText.Size = new System.Drawing.Size(32, 67);
            this.toolStripObjectNewText.TabIndex = 0;

            //
            // toolStripObjectNewMatrix
            // 
            this.toolStripObjectNewMatrix.Images.Disabled = 8;
            this.toolStripObjectNewMatrix.Images.DisabledImage = global::Evsavo.Properties.Resources.TextArray_Disable;
            this.toolStripObjectNewMatrix.Images.Focus = -1;
            this.toolStripObjectNewMatrix.Images.FocusImage = global::Evsavo.Properties.Resources.TextArrayObj_Over;
            this.toolStripObjectNewMatrix.Images.Normal = -1;
            this.toolStripObjectNewMatrix.Images.NormalImage = global::Evsavo.Properties.Resources.TextArrayObj_Normal;
            this.toolStripObjectNewMatrix.Images.Selected = -1;
            this.toolStripObjectNewMatrix.Images.SelectedImage = global::Evsavo.Properties.Resources.TextArrayObj_Down;
            this.toolStripObjectNewMatrix.ItemStyle = Pabo.MozBar.MozItemStyle.Text;
            this.toolStripObjectNewMatrix.Location = new System.Drawing.Point(36, 2);
            this.toolStripObjectNewMatrix.Name = "toolStripObjectNewMatrix";
            this.toolStripObjectNewMatrix.Size = new System.Drawing.Size(32, 67);
            this.toolStripObjectNewMatrix.TabIndex = 1;

            // 
            // toolStripObjectNewCheck
            // 
            this.toolStripObjectNewCheck.Images.Disabled = 9;
            this.toolStripObjectNewCheck.Images.DisabledImage = global::Evsavo.Properties.Resources.CheckObj_Disable;
            this.toolStripObjectNewCheck.Images.Focus = -1;
            this.toolStripObjectNewCheck.Images.FocusImage = global::Evsavo.Properties.Resources.CheckObj_Over;
            this.toolStripObjectNewCheck.Images.Normal = -1;
            this.toolStripObjectNewCheck.Images.NormalImage = global::Evsavo.Properties.Resources.CheckObj_Normal;
            this.toolStripObjectNewCheck.Images.Selected = -1;
            this.toolStripObjectNewCheck.Images.SelectedImage = global::Evsavo.Properties.Resources.CheckObj_Down;
            this.toolStripObjectNewCheck.ItemStyle = Pabo.MozBar.MozItemStyle.Text;
            this.toolStripObjectNewCheck.Location = new System.Drawing.Point(70, 2);
            this.toolStripObjectNewCheck.Name = "toolStripObjectNewCheck";
            this.toolStripObjectNewCheck.Size = new System.Drawing.Size(32, 67);
            this.toolStripObjectNewCheck.TabIndex = 2;

            // 
            // toolStripObjectNewShape
            // 
            this.toolStripObjectNewShape.Images.Disabled = 10;
            this.toolStripObjectNewShape.Images.DisabledImage = global::Evsavo.Properties.Resources.ShapeObj_Disable;
            this.toolStripObjectNewShape.Images.Focus = -1;
            this.toolStripObjectNewShape.Images.FocusImage = global::Evsavo.Properties.Resources.ShapeObj_Over;
            this.toolStripObjectNewShape.Images.Normal = -1;
            this.toolStripObjectNewShape.Images.NormalImage = global::Evsavo.Properties.Resources.ShapeObj_Normal;
            this.toolStripObjectNewShape.Images.Selected = -1;
            this.toolStripObjectNewShape.Images.SelectedImage = global::Evsavo.Properties.Resources.ShapeObj_Down;
            this.toolStripObjectNewShape.ItemStyle = Pabo.MozBar.MozItemStyle.Text;
            this.toolStripObjectNewShape.Location = new System.Drawing.Point(104, 2);
            this.toolStripObjectNewShape.Name = "toolStripObjectNewShape";
            this.toolStripObjectNewShape.Size = new System.Drawing.Size(32, 67);
            this.toolStripObjectNewShape.TabIndex = 3;

            // 
            // toolStripObjectNewImage
            // 
            this.toolStripObjectNewImage.Images.Disabled = 11;
            this.toolStripObjectNewImage.Images.DisabledImage = global::Evsavo.Properties.Resources.ImageObj_Disable;
            this.toolStripObjectNewImage.Images.Focus = -1;
            this.toolStripObjectNewImage.Images.FocusImage = global::Evsavo.Properties.Resources.ImageObj_Over;
            this.toolStripObjectNewImage.Images.Normal = -1;
            this.toolStripObjectNewImage.Images.NormalImage = global::Evsavo.Properties.Resources.ImageObj_Normal;
            this.toolStripObjectNewImage.Images.Selected = -1;
            this.toolStripObjectNewImage.Images.SelectedImage = global::Evsavo.Properties.Resources.ImageObj_Down;
            this.toolStripObjectNewImage.ItemStyle = Pabo.MozBar.MozItemStyle.Text;
            this.toolStripObjectNewImage.Location = new System.Drawing.Point(138, 2);
            this.toolStripObjectNewImage.Name = "toolStripObjectNewImage";
            this.toolStripObjectNewImage.Size = new System.Drawing.Size(32, 67);
            this.toolStripObjectNewImage.TabIndex = 4;

            // 
            // toolStripObjectNewTableLinker
            // 
            this.toolStripObjectNewTableLinker.Images.Disabled = 12;
            this.toolStripObjectNewTableLinker.Images.DisabledImage = global::Evsavo.Properties.Resources.TableObj_Disable;
            this.toolStripObjectNewTableLinker.Images.Focus = -1;
            this.toolStripObjectNewTableLinker.Images.FocusImage = global::Evsavo.Properties.Resources.TableObj_Over;
            this.toolStripObjectNewTableLinker.Images.Normal = -1;
            this.toolStripObjectNewTableLinker.Images.NormalImage = global::Evsavo.Properties.Resources.TableObj_Noraml;
            this.toolStripObjectNewTableLinker.Images.Selected = -1;
            this.toolStripObjectNewTableLinker.Images.SelectedImage = global::Evsavo.Properties.Resources.TableObj_Down;
            this.toolStripObjectNewTableLinker.ItemStyle = Pabo.MozBar.MozItemStyle.Text;
            this.toolStripObjectNewTableLinker.Location = new System.Drawing.Point(172, 2);
            this.toolStripObjectNewTableLinker.Name = "toolStripObjectNewTableLinker";
            this.toolStripObjectNewTableLinker.Size = new System.Drawing.Size(32, 67);
            this.toolStripObjectNewTableLinker.TabIndex = 5;

            // 
            // toolStripObjectNewLabelTableLnk
            // 
            this.toolStripObjectNewLabelTableLnk.Images.Disabled = 13;
            this.toolStripObjectNewLabelTableLnk.Images.DisabledImage = global::Evsavo.Properties.Resources.LabelObj_Disable;
            this.toolStripObjectNewLabelTableLnk.Images.Focus = -1;
            this.toolStripObjectNewLabelTableLnk.Images.FocusImage = global::Evsavo.Properties.Resources.LabelObj_Over;
            this.toolStripObjectNewLabelTableLnk.Images.Normal = -1;
            this.toolStripObjectNewLabelTableLnk.Images.NormalImage = global::Evsavo.Properties.Resources.LabelObj_Normal;
            this.toolStripObjectNewLabelTableLnk.Images.Selected = -1;
            this.toolStripObjectNewLabelTableLnk.Images.SelectedImage = global::Evsavo.Properties.Resources.LabelObj_Down;
            this.toolStripObjectNewLabelTableLnk.ItemStyle = Pabo.MozBar.MozItemStyle.Text;
            this.toolStripObjectNewLabelTableLnk.Location = new System.Drawing.Point(206, 2);
            this.toolStripObjectNewLabelTableLnk.Name = "toolStripObjectNewLabelTableLnk";
            this.toolStripObjectNewLabelTableLnk.Size = new System.Drawing.Size(32, 67);
            this.toolStripObjectNewLabelTableLnk.TabIndex = 6;

            // 
            // mozToolbar
            // 
            this.mozToolbar.BackColor = System.Drawing.Color.Transparent;
            this.mozToolbar.BackgroundImage2 = global::Evsavo.Properties.Resources.background;
            this.mozToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.mozToolbar.ItemColors.Background = System.Drawing.Color.Transparent;
            this.mozToolbar.Items.AddRange(new Pabo.MozBar.MozItem[] {
            this.toolStripObjectNewText,
            this.toolStripObjectNewMatrix,
            this.toolStripObjectNewCheck,
            this.toolStripObjectNewShape,
            this.toolStripObjectNewImage,
            this.toolStripObjectNewTableLinker,
            this.toolStripObjectNewLabelTableLnk});
            this.mozToolbar.Location = new System.Drawing.Point(0, 0);
            this.mozToolbar.Name = "mozToolbar";
            this.mozToolbar.PointerHeight = 13;
            this.mozToolbar.Size = new System.Drawing.Size(332, 48);
            this.mozToolbar.Style = Pabo.MozBar.MozPaneStyle.Horizontal;
            this.mozToolbar.TabIndex = 1;
            this.mozToolbar.ItemSelected += new Pabo.MozBar.MozItemEventHandler(this.mozToolbar_ItemSelected);

            // 
            // m_prpPanelBar
            //
            this.m_prpPanelBar.AutoScroll = false;
            this.m_prpPanelBar.BackColor = System.Drawing.SystemColors.Control;
            this.m_prpPanelBar.Border = 1;
            this.m_prpPanelBar.Controls.Add(this.m_prpFixSubCollapsePanel);
            this.m_prpPanelBar.Controls.Add(this.m_prpObjListCollapsePanel);
            this.m_prpPanelBar.Controls.Add(this.m_prpPanelCollapsePanel);
            this.m_prpPanelBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_prpPanelBar.Location = new System.Drawing.Point(0, 0);
            this.m_prpPanelBar.Margin = new System.Windows.Forms.Padding(0);
            this.m_prpPanelBar.Name = "m_prpPanelBar";
            this.m_prpPanelBar.Size = new System.Drawing.Size(330, 614);
            this.m_prpPanelBar.Spacing = 0;
            this.m_prpPanelBar.TabIndex = 1;

            this.m_prpPanelBar.SetChildResizeLevel(m_prpObjListCollapsePanel, 0);
            this.m_prpPanelBar.SetChildResizeLevel(m_prpFixSubCollapsePanel, 1);
            this.m_prpPanelBar.SetChildResizeLevel(m_prpPanelCollapsePanel, 2);

            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tabControl.BackTab = System.Drawing.Color.FromArgb(246, 246, 246);
            this.tabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(33, 115, 70);
            this.tabControl.ButtonInactiveColor = System.Drawing.Color.DarkGray;
            this.tabControl.Controls.Add(this.txtRenameTab);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Font = new System.Drawing.Font("Meiryo UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.tabControl.ForeColor = System.Drawing.Color.FromArgb(33, 115, 70);
            this.tabControl.HideTabsMode = Crownwood.Magic.Controls.TabControl.HideTabsModes.ShowAlways;
            this.tabControl.HotTextColor = System.Drawing.Color.Black;
            this.tabControl.HotTrack = true;
            this.tabControl.Location = new System.Drawing.Point(7, 0);
            this.tabControl.MultiSelect = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.ShowAdd = true;
            this.tabControl.ShowArrows = true;
            this.tabControl.ShowExtra = true;
            this.tabControl.ShrinkPagesToFit = false;
            this.tabControl.Size = new System.Drawing.Size(557, 614);
            this.tabControl.TabIndex = 4;
            this.tabControl.TextColor = System.Drawing.Color.FromArgb(33, 115, 70);
            this.tabControl.TextInactiveColor = System.Drawing.Color.Black;
            this.tabControl.AddPressed += new System.EventHandler(this.tabControl_AddPressed);
            this.tabControl.SelectionChanging += new System.EventHandler(this.tabControl_SelectionChanging);
            this.tabControl.SelectionChanged += new System.EventHandler(this.tabControl_SelectionChanged);
            this.tabControl.TabTitleChanged += new System.EventHandler(this.tabControl_TabTitleChanged);
            this.tabControl.ClickNoTab += new System.Windows.Forms.MouseEventHandler(this.tabControl_ClickNoTab);
            this.tabControl.PageDragStart += new System.Windows.Forms.MouseEventHandler(this.tabControl_PageDragStart);
            this.tabControl.PageDragMove += new System.Windows.Forms.MouseEventHandler(this.tabControl_PageDragMove);
            this.tabControl.PageDragEnd += new System.Windows.Forms.MouseEventHandler(this.tabControl_PageDragEnd);
            this.tabControl.PageDragQuit += new System.Windows.Forms.MouseEventHandler(this.tabControl_PageDragQuit);
            this.tabControl.DoubleClickTab += new Crownwood.Magic.Controls.TabControl.DoubleClickTabHandler(this.tabControl_DoubleClickTab);
            // 
            // txtRenameTab
            // 
            this.txtRenameTab.AcceptsReturn = true;
            this.txtRenameTab.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtRenameTab.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRenameTab.Font = new System.Drawing.Font("Meiryo UI", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.txtRenameTab.ForeColor = System.Drawing.Color.FromArgb(35, 115, 70);
            this.txtRenameTab.Location = new System.Drawing.Point(527, 612);
            this.txtRenameTab.MaxLength = 32;
            this.txtRenameTab.Name = "txtRenameTab";
            this.txtRenameTab.Size = new System.Drawing.Size(10, 14);
            this.txtRenameTab.TabIndex = 7;
            this.txtRenameTab.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRenameTab.Visible = false;
            this.txtRenameTab.TextChanged += new System.EventHandler(this.txtRenameTab_TextChanged);
            this.txtRenameTab.VisibleChanged += new System.EventHandler(this.txtRenameTab_VisibleChanged);
            this.txtRenameTab.Enter += new System.EventHandler(this.txtRenameTab_Enter);
            this.txtRenameTab.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRenameTab_KeyDown);
            this.txtRenameTab.Leave += new System.EventHandler(this.txtRenameTab_Leave);
            this.txtRenameTab.LostFocus += new System.EventHandler(this.txtRenameTab_LostFocus);
            // 
            // horzSpliterAll
            // 
            this.horzSpliterAll.AnimationDelay = 20;
            this.horzSpliterAll.AnimationStep = 20;
            this.horzSpliterAll.BorderStyle3D = System.Windows.Forms.Border3DStyle.Raised;
            this.horzSpliterAll.ControlToHide = this.splitContainerView.Panel1;
            this.horzSpliterAll.ExpandParentForm = false;
            this.horzSpliterAll.IsPropertySpliter = true;
            this.horzSpliterAll.Location = new System.Drawing.Point(0, 0);
            this.horzSpliterAll.Name = "horzSpliterAll";
            this.horzSpliterAll.TabIndex = 1;
            this.horzSpliterAll.TabStop = false;
            this.horzSpliterAll.UseAnimations = false;
            this.horzSpliterAll.VisualStyle = Evsavo.Extension.VisualStyles.LotusNotes;
            this.horzSpliterAll.Click += new System.EventHandler(this.horzSpliterAll_Click);
            
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);

            // 
            // contextObjectView
            // 
            this.contextObjectView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextHold,
            this.toolStripSeparator64,
            this.contextCut,
            this.contextCopy,
            this.contextPaste,
            this.contextDelete,
            this.toolStripSeparator53,
            this.contextCopyString,
            this.contextPasteString,
            this.contextDeleteString,
            this.toolStripSeparator6,
            this.contextCopyFormat,
            this.contextPasteFormat,
            this.toolStripSeparator54,
            this.contextChkObjectPrint,
            this.contextChkObjectLock,
            this.toolStripSeparator99,
            this.contextUndo,
            this.contextRedo,
            this.toolStripSeparator55,
            this.contextGoupSet,
            this.contextArrangeFront,
            this.contextArrangeBack});
            this.contextObjectView.Name = "contextObjectView";
            this.contextObjectView.Size = new System.Drawing.Size(244, 364);
            this.contextObjectView.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextObjectView_Closed);
            this.contextObjectView.MouseEnter += new System.EventHandler(this.contextObjectView_MouseEnter);
            this.contextObjectView.MouseHover += new System.EventHandler(this.contextObjectView_MouseHover);
            this.contextObjectView.MouseLeave += new System.EventHandler(this.contextObjectView_MouseLeave);
            this.contextObjectView.Opening += new System.ComponentModel.CancelEventHandler(this.contextObjectView_Opening);
            // 
            // contextHold
            // 
            this.contextHold.Name = "contextHold";
            this.contextHold.Size = new System.Drawing.Size(243, 22);
            this.contextHold.Text = "手のひらツール";
            this.contextHold.Click += new System.EventHandler(this.contextHold_Click);
            this.contextHold.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // context_everyword
            // 
            this.context_everyword.Name = "context_everyword";
            this.context_everyword.Size = new System.Drawing.Size(243, 22);
            this.context_everyword.Text = "固定文字入力";
            this.context_everyword.Click += new System.EventHandler(this.context_everyword_Click);
            this.context_everyword.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // toolStripSeparator64
            // 
            this.toolStripSeparator64.Name = "toolStripSeparator64";
            this.toolStripSeparator64.Size = new System.Drawing.Size(240, 6);
            // 
            // contextCut
            // 
            this.contextCut.Name = "contextCut";
            this.contextCut.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control;
            this.contextCut.Size = new System.Drawing.Size(243, 22);
            this.contextCut.Text = "切り取り(&T)";
            this.contextCut.Click += new System.EventHandler(this.menuEditCut_Click);
            this.contextCut.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextCopy
            // 
            this.contextCopy.Name = "contextCopy";
            this.contextCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.contextCopy.Size = new System.Drawing.Size(243, 22);
            this.contextCopy.Text = "コピー(&C)";
            this.contextCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            this.contextCopy.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextPaste
            // 
            this.contextPaste.Name = "contextPaste";
            this.contextPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
            this.contextPaste.Size = new System.Drawing.Size(243, 22);
            this.contextPaste.Text = "貼り付け(&V)";
            this.contextPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            this.contextPaste.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextDelete
            // 
            this.contextDelete.Name = "contextDelete";
            this.contextDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.contextDelete.Size = new System.Drawing.Size(243, 22);
            this.contextDelete.Text = "削除(&D)";
            this.contextDelete.Click += new System.EventHandler(this.menuEditDelete_Click);
            this.contextDelete.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // toolStripSeparator53
            // 
            this.toolStripSeparator53.Name = "toolStripSeparator53";
            this.toolStripSeparator53.Size = new System.Drawing.Size(240, 6);
            // 
            // contextCopyString
            // 
            this.contextCopyString.Name = "contextCopyString";
            this.contextCopyString.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.contextCopyString.Size = new System.Drawing.Size(243, 22);
            this.contextCopyString.Text = "文字のみをコピー";
            this.contextCopyString.Click += new System.EventHandler(this.menuEditCopyText_Click);
            this.contextCopyString.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextPasteString
            // 
            this.contextPasteString.Name = "contextPasteString";
            this.contextPasteString.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.contextPasteString.Size = new System.Drawing.Size(243, 22);
            this.contextPasteString.Text = "文字のみ貼り付け";
            this.contextPasteString.Click += new System.EventHandler(this.menuEditPasteText_Click);
            this.contextPasteString.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextDeleteString
            // 
            this.contextDeleteString.Name = "contextDeleteString";
            this.contextDeleteString.ShortcutKeys = System.Windows.Forms.Keys.Delete | System.Windows.Forms.Keys.Shift;
            this.contextDeleteString.Size = new System.Drawing.Size(243, 22);
            this.contextDeleteString.Text = "文字のみ削除";
            this.contextDeleteString.Click += new System.EventHandler(this.menuEditDeleteText_Click);
            this.contextDeleteString.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(240, 6);
            // 
            // contextCopyFormat
            // 
            this.contextCopyFormat.Name = "contextCopyFormat";
            this.contextCopyFormat.Size = new System.Drawing.Size(243, 22);
            this.contextCopyFormat.Text = "書式のコピー";
            this.contextCopyFormat.Click += new System.EventHandler(this.menuEditCopyFormat_Click);
            this.contextCopyFormat.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextPasteFormat
            // 
            this.contextPasteFormat.Name = "contextPasteFormat";
            this.contextPasteFormat.Size = new System.Drawing.Size(243, 22);
            this.contextPasteFormat.Text = "書式の貼り付け";
            this.contextPasteFormat.Click += new System.EventHandler(this.menuEditPasteFormat_Click);
            this.contextPasteFormat.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // toolStripSeparator54
            // 
            this.toolStripSeparator54.Name = "toolStripSeparator54";
            this.toolStripSeparator54.Size = new System.Drawing.Size(240, 6);
            // 
            // contextChkObjectPrint
            // 
            this.contextChkObjectPrint.Name = "contextPasteFormat";
            this.contextChkObjectPrint.Size = new System.Drawing.Size(243, 22);
            this.contextChkObjectPrint.Text = "このオブジェクトを印刷する";
            this.contextChkObjectPrint.CheckOnClick = true;
            this.contextChkObjectPrint.Click += new System.EventHandler(this.menuChkObjectPrint_Click);
            this.contextChkObjectPrint.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextChkObjectLock
            // 
            this.contextChkObjectLock.Name = "contextPasteFormat";
            this.contextChkObjectLock.Size = new System.Drawing.Size(243, 22);
            this.contextChkObjectLock.Text = "このオブジェクトをロックする";
            this.contextChkObjectLock.CheckOnClick = true;
            this.contextChkObjectLock.Click += new System.EventHandler(this.menuChkObjectLock_Click);
            this.contextChkObjectLock.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // toolStripSeparator99
            // 
            this.toolStripSeparator99.Name = "toolStripSeparator99";
            this.toolStripSeparator99.Size = new System.Drawing.Size(240, 6);
            // 
            // contextUndo
            // 
            this.contextUndo.Name = "contextUndo";
            this.contextUndo.ShortcutKeys = System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control;
            this.contextUndo.Size = new System.Drawing.Size(243, 22);
            this.contextUndo.Text = "元に戻す(&U)";
            this.contextUndo.Click += new System.EventHandler(this.menuEditUndo_Click);
            this.contextUndo.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextRedo
            // 
            this.contextRedo.Name = "contextRedo";
            this.contextRedo.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
            this.contextRedo.Size = new System.Drawing.Size(243, 22);
            this.contextRedo.Text = "繰り返す(&R)";
            this.contextRedo.Click += new System.EventHandler(this.menuEditRedo_Click);
            this.contextRedo.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // toolStripSeparator55
            // 
            this.toolStripSeparator55.Name = "toolStripSeparator55";
            this.toolStripSeparator55.Size = new System.Drawing.Size(240, 6);
            // 
            // contextGoupSet
            // 
            this.contextGoupSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextGroup,
            this.contextUnGroup});
            this.contextGoupSet.Name = "contextGoupSet";
            this.contextGoupSet.Size = new System.Drawing.Size(243, 22);
            this.contextGoupSet.Text = "グループ化";
            // 
            // contextGroup
            // 
            this.contextGroup.Name = "contextGroup";
            this.contextGroup.Size = new System.Drawing.Size(145, 22);
            this.contextGroup.Text = "グループ化";
            this.contextGroup.Click += new System.EventHandler(this.toolEditGroup_Click);
            this.contextGroup.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextUnGroup
            // 
            this.contextUnGroup.Name = "contextUnGroup";
            this.contextUnGroup.Size = new System.Drawing.Size(145, 22);
            this.contextUnGroup.Text = "グループ解除";
            this.contextUnGroup.Click += new System.EventHandler(this.toolEditUnGroup_Click);
            this.contextUnGroup.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextArrangeFront
            // 
            this.contextArrangeFront.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextOrderTop,
            this.contextOrderForward});
            this.contextArrangeFront.Name = "contextArrangeFront";
            this.contextArrangeFront.Size = new System.Drawing.Size(243, 22);
            this.contextArrangeFront.Text = "最前面へ移動";
            this.contextArrangeFront.Click += new System.EventHandler(this.menuObjectOrderTop_Click);
            // 
            // contextArrangeBack
            // 
            this.contextArrangeBack.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextOrderBottom,
            this.contextOrderBackward});
            this.contextArrangeBack.Name = "contextArrangeFront";
            this.contextArrangeBack.Size = new System.Drawing.Size(243, 22);
            this.contextArrangeBack.Text = "最背面へ移動";
            this.contextArrangeBack.Click += new System.EventHandler(this.menuObjectOrderBottom_Click);
            // 
            // contextOrderTop
            // 
            this.contextOrderTop.Name = "contextOrderTop";
            this.contextOrderTop.Size = new System.Drawing.Size(146, 22);
            this.contextOrderTop.Text = "最前面へ移動";
            this.contextOrderTop.Click += new System.EventHandler(this.menuObjectOrderTop_Click);
            this.contextOrderTop.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextOrderForward
            // 
            this.contextOrderForward.Name = "contextOrderForward";
            this.contextOrderForward.Size = new System.Drawing.Size(146, 22);
            this.contextOrderForward.Text = "前面へ移動";
            this.contextOrderForward.Click += new System.EventHandler(this.menuObjectOrderFront_Click);
            this.contextOrderForward.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextOrderBottom
            // 
            this.contextOrderBottom.Name = "contextOrderBottom";
            this.contextOrderBottom.Size = new System.Drawing.Size(146, 22);
            this.contextOrderBottom.Text = "最背面へ移動";
            this.contextOrderBottom.Click += new System.EventHandler(this.menuObjectOrderBottom_Click);
            this.contextOrderBottom.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            // 
            // contextOrderBackward
            // 
            this.contextOrderBackward.Name = "contextOrderBackward";
            this.contextOrderBackward.Size = new System.Drawing.Size(146, 22);
            this.contextOrderBackward.Text = "背面へ移動";
            this.contextOrderBackward.Click += new System.EventHandler(this.menuObjectOrderBack_Click);
            this.contextOrderBackward.methodAfterItemClicked = new Evsavo.PropSheet.MyToolStripMenuItem.AfterItemClicked(this.CloseAllContextMenu);
            //
            // contextTableColumn
            //
            this.contextTableColumn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 
            this.contextColumnUndo,
            this.contextColumnRedo,
            this.toolStripSeparator59,
            this.contextColumnInsert,
            this.contextColumnDelete,
            this.contextColumnAdd,
            this.toolStripSeparator60,
            this.contextColumnCopy,
            this.contextColumnPaste,
            this.contextColumnClear,
            this.contextColumnCut});
            this.contextTableColumn.Name = "contextTableColumn";
            this.contextTableColumn.Size = new System.Drawing.Size(211, 214);
            this.contextTableColumn.Opening += new System.ComponentModel.CancelEventHandler(this.contextTableColumn_Opening);
            //
            // contextColumnUndo
            //
            this.contextColumnUndo.Name = "contextColumnUndo";
            this.contextColumnUndo.ShortcutKeys = System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control;
            this.contextColumnUndo.Size = new System.Drawing.Size(210, 22);
            this.contextColumnUndo.Text = "元に戻す(&U)";
            this.contextColumnUndo.Click += new System.EventHandler(this.contextCellUndo_Click);
            //
            // contextColumnRedo
            //
            this.contextColumnRedo.Name = "contextColumnRedo";
            this.contextColumnRedo.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
            this.contextColumnRedo.Size = new System.Drawing.Size(210, 22);
            this.contextColumnRedo.Text = "繰り返す(&R)";
            this.contextColumnRedo.Click += new System.EventHandler(this.contextCellRedo_Click);
            //
            // toolStripSeparator59
            //
            this.toolStripSeparator59.Name = "toolStripSeparator59";
            this.toolStripSeparator59.Size = new System.Drawing.Size(207, 6);
            //
            // contextColumnInsert
            //
            this.contextColumnInsert.Name = "contextColumnInsert";
            this.contextColumnInsert.Size = new System.Drawing.Size(210, 22);
            this.contextColumnInsert.Text = "列の挿入(&I)";
            this.contextColumnInsert.Click += new System.EventHandler(this.contextColumnInsert_Click);
            //
            // contextColumnDelete
            //
            this.contextColumnDelete.Name = "contextColumnDelete";
            this.contextColumnDelete.Size = new System.Drawing.Size(210, 22);
            this.contextColumnDelete.Text = "列の削除(&N)";
            this.contextColumnDelete.Click += new System.EventHandler(this.contextColumnDelete_Click);
            //
            // contextColumnAdd
            //
            this.contextColumnAdd.Name = "contextColumnAdd";
            this.contextColumnAdd.Size = new System.Drawing.Size(210, 22);
            this.contextColumnAdd.Text = "末尾に新規の列を追加(&A)";
            this.contextColumnAdd.Click += new System.EventHandler(this.contextColumnAdd_Click);
            //
            // toolStripSeparator60
            //
            this.toolStripSeparator60.Name = "toolStripSeparator60";
            this.toolStripSeparator60.Size = new System.Drawing.Size(207, 6);
            //
            // contextColumnCopy
            //
            this.contextColumnCopy.Name = "contextColumnCopy";
            this.contextColumnCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.contextColumnCopy.Size = new System.Drawing.Size(210, 22);
            this.contextColumnCopy.Text = "コピー(&C)";
            this.contextColumnCopy.Click += new System.EventHandler(this.contextColumnCopy_Click);
            //
            // contextColumnPaste
            //
            this.contextColumnPaste.Name = "contextColumnPaste";
            this.contextColumnPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
            this.contextColumnPaste.Size = new System.Drawing.Size(210, 22);
            this.contextColumnPaste.Text = "貼り付け(&P)";
            this.contextColumnPaste.Click += new System.EventHandler(this.contextColumnPaste_Click);
            //
            // contextColumnClear
            //
            this.contextColumnClear.Name = "contextColumnClear";
            this.contextColumnClear.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.contextColumnClear.Size = new System.Drawing.Size(210, 22);
            this.contextColumnClear.Text = "削除(&D)";
            this.contextColumnClear.Click += new System.EventHandler(this.contextColumnClear_Click);
            //
            // contextColumnCut
            //
            this.contextColumnCut.Name = "contextColumnCut";
            this.contextColumnCut.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control;
            this.contextColumnCut.Size = new System.Drawing.Size(210, 22);
            this.contextColumnCut.Text = "切り取り(&X)";
            this.contextColumnCut.Click += new System.EventHandler(this.contextColumnCut_Click);
            //
            // contextTableRow
            //
            this.contextTableRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextRowUndo,
            this.contextRowRedo,
            this.toolStripSeparator57,
            this.contextRowInsert,
            this.contextRowDelete,
            this.contextRowAdd,
            this.toolStripSeparator58,
            this.contextRowCopy,
            this.contextRowPaste,
            this.contextRowClear,
            this.contextRowCut});
            this.contextTableRow.Name = "contextTableRow";
            this.contextTableRow.Size = new System.Drawing.Size(211, 214);
            this.contextTableRow.Opening += new System.ComponentModel.CancelEventHandler(this.contextTableRow_Opening);
            //
            // contextRowUndo
            //
            this.contextRowUndo.Name = "contextRowUndo";
            this.contextRowUndo.ShortcutKeys = System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control;
            this.contextRowUndo.Size = new System.Drawing.Size(210, 22);
            this.contextRowUndo.Text = "元に戻す(&U)";
            this.contextRowUndo.Click += new System.EventHandler(this.contextCellUndo_Click);
            //
            // contextRowRedo
            //
            this.contextRowRedo.Name = "contextRowRedo";
            this.contextRowRedo.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
            this.contextRowRedo.Size = new System.Drawing.Size(210, 22);
            this.contextRowRedo.Text = "繰り返す(&R)";
            this.contextRowRedo.Click += new System.EventHandler(this.contextCellRedo_Click);
            //
            // toolStripSeparator57
            //
            this.toolStripSeparator57.Name = "toolStripSeparator57";
            this.toolStripSeparator57.Size = new System.Drawing.Size(207, 6);
            //
            // contextRowInsert
            //
            this.contextRowInsert.Name = "contextRowInsert";
            this.contextRowInsert.Size = new System.Drawing.Size(210, 22);
            this.contextRowInsert.Text = "行の挿入(&I)";
            this.contextRowInsert.Click += new System.EventHandler(this.contextRowInsert_Click);
            //
            // contextRowDelete
            //
            this.contextRowDelete.Name = "contextRowDelete";
            this.contextRowDelete.Size = new System.Drawing.Size(210, 22);
            this.contextRowDelete.Text = "行の削除(&N)";
            this.contextRowDelete.Click += new System.EventHandler(this.contextRowDelete_Click);
            //
            // contextRowAdd
            //
            this.contextRowAdd.Name = "contextRowAdd";
            this.contextRowAdd.Size = new System.Drawing.Size(210, 22);
            this.contextRowAdd.Text = "末尾に新規の行を追加(&A)";
            this.contextRowAdd.Click += new System.EventHandler(this.contextRowAdd_Click);
            //
            // toolStripSeparator58
            //
            this.toolStripSeparator58.Name = "toolStripSeparator58";
            this.toolStripSeparator58.Size = new System.Drawing.Size(207, 6);
            //
            // contextRowCopy
            //
            this.contextRowCopy.Name = "contextRowCopy";
            this.contextRowCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.contextRowCopy.Size = new System.Drawing.Size(210, 22);
            this.contextRowCopy.Text = "コピー(&C)";
            this.contextRowCopy.Click += new System.EventHandler(this.contextCellCopy_Click);
            //
            // contextRowPaste
            //
            this.contextRowPaste.Name = "contextRowPaste";
            this.contextRowPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
            this.contextRowPaste.Size = new System.Drawing.Size(210, 22);
            this.contextRowPaste.Text = "貼り付け(&P)";
            this.contextRowPaste.Click += new System.EventHandler(this.contextCellPaste_Click);
            //
            // contextRowClear
            //
            this.contextRowClear.Name = "contextRowClear";
            this.contextRowClear.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.contextRowClear.Size = new System.Drawing.Size(210, 22);
            this.contextRowClear.Text = "削除(&D)";
            this.contextRowClear.Click += new System.EventHandler(this.contextRowClear_Click);
            //
            // contextRowCut
            //
            this.contextRowCut.Name = "contextRowCut";
            this.contextRowCut.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control;
            this.contextRowCut.Size = new System.Drawing.Size(210, 22);
            this.contextRowCut.Text = "切り取り(&X)";
            this.contextRowCut.Click += new System.EventHandler(this.contextRowCut_Click);
            //
            // contextTableCell
            //
            this.contextTableCell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextCellUndo,
            this.contextCellRedo,
            this.toolStripSeparator56,
            this.contextCellCopy,
            this.contextCellPaste,
            this.contextCellClear,
            this.contextCellCut});
            this.contextTableCell.Name = "contextTableCell";
            this.contextTableCell.Size = new System.Drawing.Size(211, 142);
            this.contextTableCell.Opening += new System.ComponentModel.CancelEventHandler(this.contextTableCell_Opening);
            //
            // contextCellUndo
            //
            this.contextCellUndo.Name = "contextCellUndo";
            this.contextCellUndo.ShortcutKeys = System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control;
            this.contextCellUndo.Size = new System.Drawing.Size(210, 22);
            this.contextCellUndo.Text = "元に戻す(&U)";
            this.contextCellUndo.Click += new System.EventHandler(this.contextCellUndo_Click);
            //
            // contextCellRedo
            //
            this.contextCellRedo.Name = "contextCellRedo";
            this.contextCellRedo.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
            this.contextCellRedo.Size = new System.Drawing.Size(210, 22);
            this.contextCellRedo.Text = "繰り返す(&R)";
            this.contextCellRedo.Click += new System.EventHandler(this.contextCellRedo_Click);
            //
            // toolStripSeparator56
            //
            this.toolStripSeparator56.Name = "toolStripSeparator56";
            this.toolStripSeparator56.Size = new System.Drawing.Size(207, 6);
            //
            // contextCellCopy
            //
            this.contextCellCopy.Name = "contextCellCopy";
            this.contextCellCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.contextCellCopy.Size = new System.Drawing.Size(210, 22);
            this.contextCellCopy.Text = "コピー(&C)";
            this.contextCellCopy.Click += new System.EventHandler(this.contextCellCopy_Click);
            //
            // contextCellPaste
            //
            this.contextCellPaste.Name = "contextCellPaste";
            this.contextCellPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
            this.contextCellPaste.Size = new System.Drawing.Size(210, 22);
            this.contextCellPaste.Text = "貼り付け(&P)";
            this.contextCellPaste.Click += new System.EventHandler(this.contextCellPaste_Click);
            //
            // contextCellClear
            //
            this.contextCellClear.Name = "contextCellClear";
            this.contextCellClear.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.contextCellClear.Size = new System.Drawing.Size(210, 22);
            this.contextCellClear.Text = "削除(&D)";
            this.contextCellClear.Click += new System.EventHandler(this.contextCellClear_Click);
            //
            // contextCellCut
            //
            this.contextCellCut.Name = "contextCellCut";
            this.contextCellCut.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control;
            this.contextCellCut.Size = new System.Drawing.Size(210, 22);
            this.contextCellCut.Text = "切り取り(&X)";
            this.contextCellCut.Click += new System.EventHandler(this.contextCellCut_Click);

            // 
            // timerDrag
            // 
            this.timerDrag.Tick += new System.EventHandler(this.timerDrag_Tick);

            // 
            // panel100
            // 
            this.panel100.Controls.Add(this.ribbonPanel8);
            this.panel100.Controls.Add(this.ribbonPanel7);
            this.panel100.Controls.Add(this.ribbonPanel6);
            this.panel100.Controls.Add(this.ribbonPanel5);
            this.panel100.Controls.Add(this.ribbonPanel4);
            this.panel100.Controls.Add(this.ribbonPanel3);
            this.panel100.Controls.Add(this.ribbonPanel2);
            this.panel100.Controls.Add(this.ribbonPanel1);
            this.panel100.Controls.Add(this.itiMenuBar);
            this.panel100.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel100.Location = new System.Drawing.Point(0, 0);
            this.panel100.Name = "panel100";
            this.panel100.Size = new System.Drawing.Size(1370, 114);
            this.panel100.TabIndex = 6;

            //
            // ribbonPanel8
            //
            this.ribbonPanel8.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ribbonPanel8.BaseColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
            this.ribbonPanel8.BorderLeftRight = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.ribbonPanel8.BorderTopBottom = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(215)))), ((int)(((byte)(238)))));
            this.ribbonPanel8.Caption = "";
            this.ribbonPanel8.Controls.Add(this.toolRibbonEditRecog);
            this.ribbonPanel8.Controls.Add(this.toolRibbonEditAutoTable);
            this.ribbonPanel8.Controls.Add(this.toolRibbonEditReplace);
            this.ribbonPanel8.Controls.Add(this.toolRibbonEditSearch);
            this.ribbonPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel8.LeftLine = true;
            this.ribbonPanel8.Location = new System.Drawing.Point(932, 24);
            this.ribbonPanel8.Name = "ribbonPanel8";
            this.ribbonPanel8.Opacity = 255;
            this.ribbonPanel8.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ribbonPanel8.RightLine = false;
            this.ribbonPanel8.Size = new System.Drawing.Size(438, 90);
            this.ribbonPanel8.Speed = 8;
            this.ribbonPanel8.SpliterPaddingLeft = 5;
            this.ribbonPanel8.SpliterPaddingRight = 5;
            this.ribbonPanel8.TabIndex = 11;
            this.ribbonPanel8.Visible = false;
            //
            // toolRibbonEditRecog
            //
            this.toolRibbonEditRecog.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.None;
            this.toolRibbonEditRecog.BackColor = System.Drawing.Color.Transparent;
            this.toolRibbonEditRecog.Checked = false;
            this.toolRibbonEditRecog.ColorBase = System.Drawing.Color.Transparent;
            this.toolRibbonEditRecog.ColorBaseStroke = System.Drawing.Color.Transparent;
            this.toolRibbonEditRecog.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.toolRibbonEditRecog.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.toolRibbonEditRecog.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.toolRibbonEditRecog.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.toolRibbonEditRecog.FadingSpeed = 20;
            this.toolRibbonEditRecog.FlatAppearance.BorderSize = 0;
            this.toolRibbonEditRecog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolRibbonEditRecog.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.toolRibbonEditRecog.GroupPos = RibbonStyle.RibbonMenuButton.e_groupPos.None;
            this.toolRibbonEditRecog.Image = global::Evsavo.Properties.Resources._8_4;
            this.toolRibbonEditRecog.ImageDisabled = global::Evsavo.Properties.Resources._8_4_disabled;
            this.toolRibbonEditRecog.ImageLocation = RibbonStyle.RibbonMenuButton.e_imagelocation.Left;
            this.toolRibbonEditRecog.ImageOffset = 3;
            this.toolRibbonEditRecog.IsPressed = false;
            this.toolRibbonEditRecog.KeepPress = false;
            this.toolRibbonEditRecog.Location = new System.Drawing.Point(86, 44);
            this.toolRibbonEditRecog.MaxImageSize = new System.Drawing.Point(0, 24);
            this.toolRibbonEditRecog.MenuPos = new System.Drawing.Point(0, 0);
            this.toolRibbonEditRecog.Name = "toolRibbonEditRecog";
            this.toolRibbonEditRecog.Radius = 4;
            this.toolRibbonEditRecog.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.No;
            this.toolRibbonEditRecog.Size = new System.Drawing.Size(123, 30);
            this.toolRibbonEditRecog.SplitButton = RibbonStyle.RibbonMenuButton.e_splitbutton.No;
            this.toolRibbonEditRecog.SplitDistance = 0;
            this.toolRibbonEditRecog.TabIndex = 0;
            this.toolRibbonEditRecog.Text = "認識範囲の設定";
            this.toolRibbonEditRecog.Title = "";
            this.toolRibbonEditRecog.UseVisualStyleBackColor = true;
            this.toolRibbonEditRecog.Click += new System.EventHandler(this.menuObjectNewRecogRegion_Click);
            //
            // toolRibbonEditAutoTable
            //
            this.toolRibbonEditAutoTable.Arrow = RibbonStyle.RibbonMenuButton.e_arrow.None;
            this.toolRibbonEditAutoTable.BackColor = System.Drawing.Color.Transparent;
            this.toolRibbonEditAutoTable.Checked = false;
            this.toolRibbonEditAutoTable.ColorBase = System.Drawing.Color.Transparent;
            this.toolRibbonEditAutoTable.ColorBaseStroke = System.Drawing.Color.Transparent;
            this.toolRibbonEditAutoTable.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.toolRibbonEditAutoTable.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        }
    }
}
