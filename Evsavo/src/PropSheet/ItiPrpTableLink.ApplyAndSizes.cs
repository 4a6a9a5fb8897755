/*
 * Implements the apply, layout and event-handling part of a form that edits a linked table object
 * (m_itiLink), where the user picks which table fields appear as columns and sets cell sizes,
 * spacing, margins, edges and transparency. Apply rebuilds the column lists through
 * MakeFieldOrdder, copies the form settings into the object and refreshes the main frame.
 * UpdateControls then re-derives which controls are enabled. Widths and heights are kept as
 * cumulative right or bottom edges, and cells sit row by row in m_listLinkRect at row * column
 * count + column. IsLoading and bLoadingPage2 are raised around programmatic control changes so
 * the value-changed handlers skip them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Objects;

namespace Evsavo.PropSheet
{
	partial class ItiPrpTableLink : System.Windows.Forms.Form, InterfaceObjectProperty
	{
		#region Apply
		
		/// <summary>
		/// Commits the field check list and the page settings to m_itiLink, then redraws and marks
		/// the document modified; every check-list button handler ends by calling it.
		/// </summary>
		private void Apply()
		{
			//表示元は常に１つ以上の表示を行わなくてはならない
			if (this.checkedListTableField.CheckedItems.Count == 0) {
				// Turning off every field is rejected. The loop below rechecks each list item
				// whose field id is still in m_listSelectOrder, which assumes the list items are
				// still in m_listFieldOrder order.
				MessageBox.Show( "表オブジェクトでは必ず１つ以上の列を表示してください。", Application.ProductName,
							    MessageBoxButtons.OK,
							    MessageBoxIcon.Information);
				int i;
				for (i = 0; i < this.m_itiLink.m_listFieldOrder.Count; i++) {
					this.checkedListTableField.SetItemChecked(i, this.m_itiLink.m_listSelectOrder.IndexOf(this.m_itiLink.m_listFieldOrder[i]) != -1);
				}
				return;
			}
		
			// Runs first so that m_listSelectOrder, m_listWidth and bIsExpand match the check list
			// before cell regions are recomputed.
			this.MakeFieldOrdder();
			this.m_itiLink.m_nNumRows = Convert.ToInt32(this.numericRowNumPerPage.Value);
			this.m_itiLink.NoBackInPrint = this.checkNoBackPrint.Checked;
			this.m_itiLink.m_bShowEdge = this.checkEdge.Checked;
			this.m_itiLink.m_nWeightTextureLine = Convert.ToInt32(this.numericEdgeSize.Value);
			this.m_itiLink.m_colorEdge = this.labelEdgeColor.BackColor;
			this.m_itiLink.m_nTextureVerticDistance = Convert.ToInt32(this.numericLineSpace.Value);
			this.m_itiLink.m_nTextureHorizoDistance = Convert.ToInt32(this.numericCharDistance.Value);
			// Settings are copied before UpdateCellRegion so the new row count, edge and spacing
			// values are in place when the cells are laid out.
			this.m_itiLink.EqualSecondsToFirstCell();

			//■↓列の文字幅は自動拡張サイズと選択された列数に比例したサイズを反映する
			if (this.bIsExpand) {
				// bIsExpand is set by MakeFieldOrdder only when more columns are now selected than
				// before, so text-based resizing happens only after columns are added.
				this.m_itiLink.ReSizeColumnsByText();
			}
			//■↑

			this.m_itiLink.UpdateCellRegion();
		
			// The check-list selection is saved here because the refresh below may change it; it
			// is restored afterwards, with -1 becoming 0.
			int nComboboxIndex = this.checkedListTableField.SelectedIndex;
			// The column combo's entry is loaded (the checked list's index counts the fields not
			// shown too, so it names another column than the combo shows).
			this.LoadTableLinkColumnInfo(Math.Max(0, this.comboColumn.SelectedIndex));
		
			// The main frame is refreshed with bOnlyContents forced to true, and the caller's
			// value is put back afterwards.
			bool bTmp = ItiApp.MainFrame.bOnlyContents;
			ItiApp.MainFrame.bOnlyContents = true;
			ItiApp.MainFrame.RefreshObjects(false);
			ItiApp.MainFrame.bOnlyContents = bTmp;
			this.checkedListTableField.SelectedIndex = nComboboxIndex == -1 ? 0 : nComboboxIndex;
			ItiApp.MainFrame._iti6document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
			this.UpdateControls();
		}

		
		#endregion
		
		#region UpdateControls
		/// <summary>
		/// Derives enabled and checked states from the current check boxes and radio buttons; it
		/// writes no table geometry.
		/// </summary>
		public void UpdateControls()
		{
			this.numericEdgeSize.Enabled = this.checkEdge.Checked;
			this.button1.Enabled = this.labelEdgeColor.Enabled = this.checkEdge.Checked;
			
			this.comboBoxFontSize.Enabled = !(this.checkBoxFontSizeAuto.Checked);
			// Clears the limit check box whenever automatic font sizing is off, so the limit can
			// only stay checked together with auto size.
			this.checkBoxFontSizeAutoLimit.Checked = this.checkBoxFontSizeAuto.Checked && this.checkBoxFontSizeAutoLimit.Checked;
			this.checkBoxFontSizeAutoLimit.Enabled = this.checkBoxFontSizeAuto.Checked;
			this.label23.Enabled = this.label24.Enabled = this.numericUpDownLimitMax.Enabled = this.numericUpDownLimitMin.Enabled = this.checkBoxFontSizeAutoLimit.Checked;
			this.btnFontSizeIncrease.Enabled = !(this.checkBoxFontSizeAuto.Checked);
			this.btnFontSizeDecrease.Enabled = !(this.checkBoxFontSizeAuto.Checked);
			this.rdHaldecNum.Enabled = this.rdFullNum.Enabled = !(this.chkHalfFullNum.CheckState == CheckState.Unchecked);
			// IsLoading is raised around this assignment, and any handler that checks the flag
			// ignores changes made here.
			this.IsLoading = true;

			this.numericUpDownLimitMax.Enabled = this.numericUpDownLimitMin.Enabled = this.label23.Enabled = this.label24.Enabled = this.checkBoxFontSizeAutoLimit.Checked;
			this.IsLoading = false;

			bool enableGeneralize = true;
			// The generalize option is enabled only when every cell uses automatic font size; an
			// empty cell list leaves it enabled.
			foreach (ItiRect tmpRect in m_itiLink.m_listLinkRect)
			{
				if (!tmpRect.FontAutoSize)
				{
					enableGeneralize = false;
					break;
				}
			}
			chk_generalize_fontsize.Enabled = enableGeneralize;

			//調整項目で、文字間隔と行間に関して
			this.numericDistanceALetter.Enabled = !this.rd_h_justify.Checked;
			this.numericLineSpaceACell.Enabled = !this.rd_v_justify.Checked;

			this.refreshFontsizeComboText();

		}
		#endregion
		
		#region Functions
		/// <summary>
		/// Rebuilds m_listFieldOrder (all listed fields in list order) and m_listSelectOrder
		/// (checked fields only) as one-based positions in listTableColLabel, then redistributes
		/// the column widths and the first-row cells over the new selection.
		/// </summary>
		private void MakeFieldOrdder()
		{
			try
			{
				//■■表レイアウト補助機能の使用時に、レイアウトが崩れる事がある
				//	原因は、選択中の列に未選択列を割り込ませても、前後が判らない事の様
				//	対策した結果、表レイアウト標準機能に
				//						英大文字列　数値型　などの属性情報の取得先が全て表示列に対して行われている事が判った。
				//						表列のフレーム文字数などは場所毎に行われているので問題が発生しなかったのだと思われる。
				//■	使わない体裁情報の補充情報は現在の所ないが将来を考えてそこに属性パラメータを記憶させる場合は必要
				int nItemId = -1;
				// Copies of both old orders are kept because the widths and cells below are
				// matched by where each field sat in the old selection.
				List<int> m_listOldFieldOrder = new List<int>();
				m_listOldFieldOrder.AddRange(this.m_itiLink.m_listFieldOrder);
				List<int> m_listOldSelectOrder = new List<int>();
				m_listOldSelectOrder.AddRange(this.m_itiLink.m_listSelectOrder);
				this.m_itiLink.m_listFieldOrder.Clear();
				this.m_itiLink.m_listSelectOrder.Clear();

				FarPoint.Win.Spread.SheetView sheet = this.m_itiLink.m_pDocument.m_itiTable.m_sheet;
				for (int i = 0; i < this.checkedListTableField.Items.Count; i++)
				{
					// The id is the label's position plus one, which is why other code subtracts 1
					// before indexing labels or sheet columns.
					nItemId = this.listTableColLabel.IndexOf((string)this.checkedListTableField.Items[i]) + 1;
					if (nItemId >= 0) {
						this.m_itiLink.m_listFieldOrder.Add(nItemId);
						if (this.checkedListTableField.GetItemChecked(i)) {
							this.m_itiLink.m_listSelectOrder.Add(nItemId);
						}
					}
				}
				// Read by Apply to decide whether columns are resized by text.
				this.bIsExpand = this.m_itiLink.m_listSelectOrder.Count > m_listOldSelectOrder.Count;
				
				//方眼サイズを一体みておく
				List<float> old_m_listWidth = new List<float>();
				// The old widths are cumulative right edges, so the width of old column k is
				// old_m_listWidth[k] minus old_m_listWidth[k-1].
				old_m_listWidth.AddRange(this.m_itiLink.m_listWidth);
				List<ItiRect> old_m_listLink = new List<ItiRect>();

				int j, nModelId;
				for (j = 0; j < m_listOldSelectOrder.Count; j++) {
					// Only the first old-count cells are saved, which is the first row, since
					// cells are stored row by row.
					old_m_listLink.Add(this.m_itiLink.m_listLinkRect[j]);
				}
				this.m_itiLink.m_listWidth.Clear();

				int oldModelIndex = -1;
				float fRightEdge = 0; //計算
				float p;
				ItiRect ri;

				// Called before the loop so m_listLinkRect can be indexed for each new column; the
				// old cells were already copied above.
				this.m_itiLink.RegulateItiRectCount();
				for (j = 0; j < this.m_itiLink.m_listSelectOrder.Count; j++) {
					//５番、４番、９番、７番、1,2,4,5
					//旧リストから写し番号を見つける
					//旧リストに上記番号がなければ最後のモデル番号を使う
					nModelId = m_listOldSelectOrder.IndexOf(this.m_itiLink.m_listSelectOrder[j]);
					// A field that is not in the old selection borrows the old column after the
					// previous one, clamped to the last old column.
					if (nModelId < 0)
					{
						oldModelIndex++;
						if (oldModelIndex >= m_listOldSelectOrder.Count) {
							oldModelIndex = m_listOldSelectOrder.Count-1;
						}
					} else {
						oldModelIndex = nModelId;
					}
				
					// Width of the borrowed old column. Example: old edges [30,70,100] for fields
					// [1,2,3]; new order [1,4,2,3]; field 4 borrows index 1, so p = 70 - 30 = 40.
					p = old_m_listWidth[oldModelIndex] - (oldModelIndex == 0 ? 0 : old_m_listWidth[oldModelIndex-1]);
						
					// When the borrowed column's left neighbour has been dropped from the
					// selection, that neighbour's width is folded in, so p spans both columns.
					if ((oldModelIndex > 0) && (this.m_itiLink.m_listSelectOrder.IndexOf(m_listOldSelectOrder[oldModelIndex]) >= 0) && (this.m_itiLink.m_listSelectOrder.IndexOf(m_listOldSelectOrder[oldModelIndex-1]) < 0))
					{
						p = old_m_listWidth[oldModelIndex] - (oldModelIndex < 2 ? 0 : old_m_listWidth[oldModelIndex-2]);
					}
					// Same field as the borrowed column: it keeps its width and its old first-row
					// cell.
					if (m_listOldSelectOrder[oldModelIndex] == this.m_itiLink.m_listSelectOrder[j])
					{
						this.m_itiLink.m_listWidth.Add(p);
						this.m_itiLink.m_listLinkRect[j] = old_m_listLink[oldModelIndex];
					}
					else
					{
						//2, 重複単独化
						this.m_itiLink.m_listWidth.Add(p / 2f);
						// A new field gets a fresh cell with default flags and half the borrowed
						// width; only transparency is copied from the old first cell.
						this.m_itiLink.m_listLinkRect[j] = ri = new ItiRect(this.m_itiLink.m_pDocument);
						ri.IsFixCharNum = false;
						ri.UsePreSuffix = false;
						ri.Index = -1;
						if (old_m_listLink.Count > 0) {
							ri.m_nTransparent = old_m_listLink[0].m_nTransparent;
						}
						ri.m_bHideZero = false;
						ri.IsPrinted = true;

						if (oldModelIndex > 0)
						{
							// The other half is given to the borrowed column by moving its left
							// edge right. In the example old_m_listWidth[0] becomes 50, so field 2
							// later gets p = 70 - 50 = 20, and the new widths are 30, 20, 20, 30.
							old_m_listWidth[oldModelIndex-1] += p / 2f;
						} else {
							old_m_listWidth[oldModelIndex] = p;
						}
					}
					
					// Turns the per-column widths back into cumulative right edges: 30, 50, 70,
					// 100 in the example.
					fRightEdge += this.m_itiLink.m_listWidth[j];
					this.m_itiLink.m_listWidth[j] = fRightEdge;
				}
				for (j = 0; j < this.m_itiLink.m_listSelectOrder.Count; j++) {
					// Scales the edges so the last one equals Region.Width, rounded to whole
					// units. With Region.Width 200 the example becomes 60, 100, 140, 200.
					this.m_itiLink.m_listWidth[j] = Convert.ToInt32(this.m_itiLink.m_listWidth[j] * this.m_itiLink.Region.Width / fRightEdge);
				}
			}
			catch (Exception ex)
			{
				ItiApp.WriteBJYLogFile(ex.ToString());
			}
		}
		
		/// <summary>
		/// Sets every cell edge either from the width and height numerics or from the sheet's
		/// preferred column widths, then resizes Region to the last right and bottom edges.
		/// </summary>
		private void MakeRegionFitwithCellSize(bool isSetCellSize)
		{
			if (isSetCellSize) {
					//セル寸法指定
					for ( int i = 0; i < this.m_itiLink.m_nNumRows; i++ )
					{
						// Builds cumulative bottom edges; with a height of 20 and three rows the
						// list is 20, 40, 60.
						this.m_itiLink.m_listHeight[i] = Convert.ToInt32((i + 1) * this.numericHeight.Value);
					}

					for ( int i = 0; i < this.m_itiLink.m_listSelectOrder.Count; i++ )
					{
						this.m_itiLink.m_listWidth[i] = Convert.ToInt32((i + 1) * this.numericWidth.Value);
					}
			}
			else
			{
				//セルテキスト幅サイズ指定
				FarPoint.Win.Spread.SheetView sheet = this.m_itiLink.m_pDocument.m_itiTable.m_sheet;
				
				float fRightEdge = 0;
				for ( int i = 0; i < this.m_itiLink.m_listSelectOrder.Count; i++ )
				{
					// Preferred widths are added onto the previous edge, so m_listWidth holds
					// cumulative right edges here as well.
					this.m_itiLink.m_listWidth[i] = Convert.ToInt32(sheet.GetPreferredColumnWidth(this.m_itiLink.m_listSelectOrder[i], false, false)) + fRightEdge;
					fRightEdge = this.m_itiLink.m_listWidth[i];
				}
				
			}
			float newWidth = this.m_itiLink.m_listWidth[this.m_itiLink.m_listWidth.Count - 1];
			float newHeight = this.m_itiLink.m_listHeight[this.m_itiLink.m_nNumRows - 1];
			// Clears m_bCellSizeFit before Region is replaced with the last cumulative edges as
			// its new size.
			this.m_itiLink.m_bCellSizeFit = false;
			this.m_itiLink.Region = new System.Drawing.RectangleF(this.m_itiLink.Region.X, this.m_itiLink.Region.Y, newWidth, newHeight);
			
		}
		
		/// <summary>
		/// Refills the two column combos with an entry for the whole table followed by the label of
		/// each selected field in selection order, so combo index i + 1 names selected column i.
		/// </summary>
		private void MakeColumnFieldCombobox()
		{
			try
			{
				// The previous index is restored after the refill and clamped to the last item
				// when the list has shrunk; IsLoading is raised so the selection change is not
				// handled as a user edit.
				int before_col = this.comboColumn.SelectedIndex;
				this.comboColumn.Items.Clear();
				this.comboColumn.Items.Add("全体");
				for (int i = 0; i < this.m_itiLink.m_listSelectOrder.Count; i++) {
					this.comboColumn.Items.Add(this.listTableColLabel[this.m_itiLink.m_listSelectOrder[i]-1]);
				}
				bool bLoading = this.IsLoading;
				this.IsLoading = true;
				this.comboColumn.SelectedIndex = (this.comboColumn.Items.Count <= before_col) ? this.comboColumn.Items.Count-1 : Math.Max(0, before_col);
				this.IsLoading = bLoading;
				//グラフ設定用追加(ver.9.20.0 avr.2017)
				before_col = this.comboColTable3.SelectedIndex;
				this.comboColTable3.Items.Clear();
				this.comboColTable3.Items.Add("全体");
				for (int i = 0; i < this.m_itiLink.m_listSelectOrder.Count; i++)
				{
					this.comboColTable3.Items.Add(this.listTableColLabel[this.m_itiLink.m_listSelectOrder[i] - 1]);
				}
				bLoading = this.IsLoading;
				this.IsLoading = true;
				this.comboColTable3.SelectedIndex = (this.comboColTable3.Items.Count <= before_col) ? this.comboColTable3.Items.Count - 1 : Math.Max(0, before_col);
				this.IsLoading = bLoading;
			}
			catch (Exception e)
			{
				ItiApp.WriteBJYLogFile(e.ToString());
			}
		}
		
		#endregion
	
		#region EventHandlers
		//■ボタンで複数チェックする機能
		private void buttonDeSelectAll_Click(System.Object sender, System.EventArgs ea)
		{
			this.IsLoading = true;
			// Item 0 stays checked so Apply's rule of at least one visible column is met.
			this.checkedListTableField.SetItemChecked(0, true);
			for (int i = 1; i < this.checkedListTableField.Items.Count; i++) {
				this.checkedListTableField.SetItemChecked(i, false);
			}
			this.IsLoading = false;
			this.UpdateControls();
			// NotRefreshProperty is raised only while Apply runs and is cleared right after.
			ItiApp.MainFrame.NotRefreshProperty = true;
			this.Apply();
			ItiApp.MainFrame.NotRefreshProperty = false;
		}
		
		private void buttonSelectAll_Click(System.Object sender, System.EventArgs ea)
		{
			this.IsLoading = true;
			for (int i = 0; i < this.checkedListTableField.Items.Count; i++) {
				this.checkedListTableField.SetItemChecked(i, true);
			}
			this.IsLoading = false;
			this.UpdateControls();
			ItiApp.MainFrame.NotRefreshProperty = true;
			this.Apply();
			ItiApp.MainFrame.NotRefreshProperty = false;
		}
		
		private void buttonSelectReversal_Click(System.Object sender, System.EventArgs ea)
		{
			this.IsLoading = true;
			for (int i = 0; i < this.checkedListTableField.Items.Count; i++) {
				// If every item was checked, reversing leaves none; Apply then shows its message
				// and restores the checks from the model.
				this.checkedListTableField.SetItemChecked(i, !this.checkedListTableField.GetItemChecked(i));
			}
			this.IsLoading = false;
			this.UpdateControls();
			ItiApp.MainFrame.NotRefreshProperty = true;
			this.Apply();
			ItiApp.MainFrame.NotRefreshProperty = false;
		}
		
		//■並び替えスゲッキーズ
		private void buttonForward_Click(System.Object sender, System.EventArgs ea)
		{
			try {
				int selectedIndex = this.checkedListTableField.SelectedIndex;
				// The first item cannot move up, and -1 means nothing is selected.
				if (selectedIndex < 1)
					return;
				this.IsLoading = true;
				object selectedItem = this.checkedListTableField.Items[selectedIndex];
				// The check state is read before Remove because the item loses it when it is
				// removed and inserted again.
				bool prevStatus = this.checkedListTableField.GetItemChecked(selectedIndex);
				this.checkedListTableField.Items.Remove(selectedItem);
				this.checkedListTableField.Items.Insert(selectedIndex - 1, selectedItem);
				this.checkedListTableField.SelectedIndex = selectedIndex - 1;
				this.checkedListTableField.SetItemChecked(selectedIndex - 1, prevStatus);
				this.IsLoading = false;
				ItiApp.MainFrame.NotRefreshProperty = true;				
				this.Apply();
				ItiApp.MainFrame.NotRefreshProperty = false;
			}	catch (Exception e) {
				ItiApp.WriteBJYLogFile(e.ToString());
			}
		}
		
		private void buttonBackward_Click(System.Object sender, System.EventArgs ea)
		{
			try {
				int selectedIndex = this.checkedListTableField.SelectedIndex;
				
				// Returns when nothing is selected, when there are fewer than two items, or when
				// the last item is selected.
				if (selectedIndex < 0 || this.checkedListTableField.Items.Count < 2 ||  selectedIndex > this.checkedListTableField.Items.Count-2) {
					return;
				}
				
				this.IsLoading = true;
				object selectedItem = this.checkedListTableField.Items[selectedIndex];
				bool prevStatus = this.checkedListTableField.GetItemChecked(selectedIndex);
				this.checkedListTableField.Items.Remove(selectedItem);
				this.checkedListTableField.Items.Insert(selectedIndex + 1, selectedItem);
				this.checkedListTableField.SelectedIndex = selectedIndex + 1;
				this.checkedListTableField.SetItemChecked(selectedIndex + 1, prevStatus);
				this.IsLoading = false;
				ItiApp.MainFrame.NotRefreshProperty = true;				
				this.Apply();
				ItiApp.MainFrame.NotRefreshProperty = false;
			}	catch (Exception e) {
				ItiApp.WriteBJYLogFile(e.ToString());
			}
		}
		
		//■ｐｐページの初期化
		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs ea)
		{
		try {
			// Only tab pages other than the first need rebuilding; the first page is the field
			// check list itself.
			if (this.tabControl.SelectedIndex == 0) 
			{
				return;
			}
			// Raised for the whole rebuild so the width, height and spacing handlers ignore the
			// combo and numeric changes it causes; finally clears it even on error.
			this.bLoadingPage2 = true;
			
			int nOldComboIndex = this.comboColumn.SelectedIndex;
			
			this.MakeFieldOrdder();
			this.MakeColumnFieldCombobox();
			// When the item selected in the check list is a checked field, the column combo
			// follows it; otherwise the combo keeps its rebuilt index.
			if (this.checkedListTableField.SelectedIndex >= 0 && this.checkedListTableField.GetItemChecked(this.checkedListTableField.SelectedIndex)) {
				this.comboColumn.SelectedItem = this.checkedListTableField.SelectedItem;
			}
			int selectedIndex = this.comboColumn.SelectedIndex;
			if (selectedIndex < 0) {
				this.IsLoading = true;
				// Falls back to the earlier index, bounded by zero and by the number of fields
				// minus one.
				this.comboColumn.SelectedIndex = Math.Min(this.m_itiLink.m_listFieldOrder.Count-1, Math.Max(0, nOldComboIndex));
				this.UpdateControls();
				this.IsLoading = false;
			}
			//グラフ設定用追加(ver.9.20.0 avr.2017)
			nOldComboIndex = this.comboColTable3.SelectedIndex;
			if (this.checkedListTableField.SelectedIndex >= 0 && this.checkedListTableField.GetItemChecked(this.checkedListTableField.SelectedIndex))
			{
				this.comboColTable3.SelectedItem = this.checkedListTableField.SelectedItem;
			}
			selectedIndex = this.comboColTable3.SelectedIndex;
			if (selectedIndex < 0)
			{
				this.IsLoading = true;
				this.comboColTable3.SelectedIndex = Math.Min(this.m_itiLink.m_listFieldOrder.Count - 1, Math.Max(0, nOldComboIndex));
				this.UpdateControls();
				this.IsLoading = false;
			}

			}
			catch( Exception ex ) {
				// エラーメッセージ
				ItiApp.WriteBJYLogFile(ex.ToString());
			}
			finally {
				this.bLoadingPage2 = false;
				this.IsLoading = false;
			}
		}

		//■セルサイズ設定関連
		private void numericWidth_GotFocus(object sender, System.EventArgs e)
		{
			// Remembers the current texts so LostFocus can put them back if the user leaves a box
			// empty.
			this.strCellWidth = this.numericWidth.Text;
			this.strCellHeight = this.numericHeight.Text;
			this.strFontName = this.comboBoxFontName.Text;
		}
		
		private void numericWidth_LostFocus(object sender, System.EventArgs e)
		{
			// An empty text is restored only when a non-empty value was saved on focus.
			if (this.numericWidth.Text == "" && this.strCellWidth != "") {
				this.numericWidth.Text = this.strCellWidth;
			}
			if (this.numericHeight.Text == "" && this.strCellHeight != "") {
				this.numericHeight.Text = this.strCellHeight;
			}
			if (this.comboBoxFontName.Text == "" && this.strFontName != "") {
				this.comboBoxFontName.Text = this.strFontName;
			}
		}
		
		private void numericWidth_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				// Return applies the value at once, even if the numeric has not raised
				// ValueChanged.
				this.numericWidth_ValueChanged(sender, new EventArgs());
			}
		}

		private void numericWidth_ValueChanged(object sender, System.EventArgs ea)
		{
			if (this.bLoadingPage2) {
				return;
			}
			try
			{
				// Combo index 0 is the whole table, so selected_col is -1 for all columns and
				// otherwise a zero-based selected column.
				int selected_col = this.comboColumn.SelectedIndex - 1;
				int newValue = Convert.ToInt32(this.numericWidth.Value);
				if (selected_col < 0) {
					for (int i = 0; i < this.m_itiLink.m_listSelectOrder.Count; i++) {
						// Every column gets the same width as cumulative edges; a width of 40 over
						// three columns gives 40, 80, 120.
						this.m_itiLink.m_listWidth[i] = (i == 0) ? newValue : this.m_itiLink.m_listWidth[i-1] + newValue;
					}
				} else {
					// Only the chosen column's right edge is rewritten, as the previous edge plus
					// the new width.
					this.m_itiLink.m_listWidth[selected_col] = (selected_col == 0) ? newValue : this.m_itiLink.m_listWidth[selected_col-1] + newValue;
				}
				this.m_itiLink.UpdateCellRegion();
				this.numericWidth.Text = Convert.ToString(newValue);
				// A member of a group makes the group recompute its region so the group bounds
				// follow the new size.
				if (this.m_itiLink.m_bIsGroupMember) {
					//グループ内の座標位置フィックス
					((ItiGroup)this.m_itiLink.m_itiGroupParent).CalcGroupRegion();
				}
				ItiApp.MainFrame.Workspace.Invalidate();
				this.UpdateControls();
				ItiApp.MainFrame._iti6document.IsModified = true;
				ItiApp.MainFrame.UpdateToolStrip();
			}
			catch( Exception ex )
			{
				ItiApp.WriteBJYLogFile(ex.ToString());
			}
		}
		
		private void numericHeight_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				this.numericHeight_ValueChanged(sender, new EventArgs());
			}
		}
		
		private void numericHeight_ValueChanged(object sender, System.EventArgs ea)
		{
			if (this.bLoadingPage2) {
				return;
			}
			try
			{
				// Every row gets the same height, stored as cumulative bottom edges in the same
				// way as the widths.
				int newValue = Convert.ToInt32(this.numericHeight.Value);
				for (int i = 0; i < this.m_itiLink.m_nNumRows; i++) {
					this.m_itiLink.m_listHeight[i] = (i == 0) ? newValue : this.m_itiLink.m_listHeight[i - 1] + newValue;
				}

				this.m_itiLink.UpdateCellRegion();
				this.numericHeight.Text = Convert.ToString(newValue);
				if (this.m_itiLink.m_bIsGroupMember) {
					//グループ内の座標位置フィックス
					((ItiGroup)this.m_itiLink.m_itiGroupParent).CalcGroupRegion();
				}
				ItiApp.MainFrame.Workspace.Invalidate();
				
				this.UpdateControls();
				ItiApp.MainFrame._iti6document.IsModified = true;
				ItiApp.MainFrame.UpdateToolStrip();
			}
				catch(ArgumentOutOfRangeException aex)
			{		//■グリッド外のメッセージ表示を止めて、ログ作成だけにすべき
				ItiApp.WriteBJYLogFile(aex.ToString());
			}
			catch( Exception ex )
			{
				ItiApp.WriteBJYLogFile(ex.ToString());
			}
		}

		//■修飾内容設定関連
		private void numericLineSpaceACell_ValueChanged(object sender, System.EventArgs ea)
		{
			if (this.bLoadingPage2) {
				return;
			}
			try {
				// Index 0 of the column combo applies the line space to every cell; otherwise only
				// to the chosen column in each row.
				int nColumn = this.comboColumn.SelectedIndex - 1;
				ItiRect ri;
				int col_count = this.m_itiLink.m_listSelectOrder.Count;
				int newValue = Convert.ToInt32(this.numericLineSpaceACell.Value);
				// Collects the clip regions of the changed cells so only that area of the
				// workspace is repainted.
				Region unionRg = new Region();
				if (nColumn < 0) {
					for (int i = 0; i < this.m_itiLink.m_listLinkRect.Count; i++) {
						ri = this.m_itiLink.m_listLinkRect[i];
						ri.LineSpace = newValue;
						unionRg.Union(ri.ClipRegion());
					}
				} else {
					for (int i = 0; i < this.m_itiLink.m_nNumRows; i++) {
						// Cells are stored row by row, so row i of column c is at i * column count
						// + c.
						ri = this.m_itiLink.m_listLinkRect[i * col_count + nColumn];
						ri.LineSpace = newValue;
						unionRg.Union(ri.ClipRegion());
					}
				}
				this.UpdateControls();
				// When font sizes are generalized, they are recomputed after a spacing change.
				if (this.m_itiLink.IsGeneralizedFontSize) {
					this.m_itiLink.GeneralizeFontSize(true);
				}
				ItiApp.MainFrame.Workspace.Invalidate(unionRg);
				ItiApp.MainFrame._iti6document.IsModified = true;
				ItiApp.MainFrame.UpdateToolStrip();
			}
			catch( Exception ex ) {
				// エラーメッセージ
				ItiApp.WriteBJYLogFile(ex.ToString());
			}
		}


		private void numericLineSpace_ValueChanged(object sender, System.EventArgs ea)
		{
			if (this.bLoadingPage2) {
				return;
			}
			// The vertical spacing must stay at or below half a row's height minus 3. Example:
			// Region height 200 and 10 rows allow at most 200 / 10 / 2 - 3 = 7, so 8 is rejected
			// and the box is reset to the stored value.
			if (this.m_itiLink.Region.Height / this.m_itiLink.m_nNumRows / 2f - 3 < Convert.ToInt32(this.numericLineSpace.Value)) {
			try {
				// bLoadingPage2 is raised while the box is reset so this handler does not run
				// again for the reset value.
				this.bLoadingPage2 = true;
				this.numericLineSpace.Value = this.m_itiLink.m_nTextureVerticDistance;
				this.bLoadingPage2 = false;
			}
			catch (Exception err) {
				MessageBox.Show(err.Message);
				this.bLoadingPage2 = false;
			}
				return;
			}
			try {
				this.m_itiLink.m_nTextureVerticDistance = Convert.ToInt32(this.numericLineSpace.Value);
			}
			catch (Exception err) {
				MessageBox.Show(err.Message);
				return;
			}
			
			this.m_itiLink.UpdateCellRegion();
			this.m_itiLink.Invalidate();
			ItiApp.MainFrame._iti6document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
			this.UpdateControls();
		}
		
		private void numericCharDistance_ValueChanged(object sender, System.EventArgs ea)
		{
			if (this.bLoadingPage2) {
				return;
			}
			
			for (int i = 0; i < this.m_itiLink.m_listSelectOrder.Count; i++) {
				// Each first-row cell must allow the spacing: half its width minus 3. A cell 20
				// wide allows at most 7, and any narrower column rejects the change.
				if (this.m_itiLink.m_listLinkRect[i].Region.Width / 2f - 3 < Convert.ToInt32(this.numericCharDistance.Value)) {
					try {
						this.bLoadingPage2 = true;
						this.numericCharDistance.Value = this.m_itiLink.m_nTextureHorizoDistance;
						this.bLoadingPage2 = false;
					} catch (Exception err) {
						MessageBox.Show(err.Message);
						this.bLoadingPage2 = false;
					}
					return;
				}
			}
			try {
				this.m_itiLink.m_nTextureHorizoDistance = Convert.ToInt32(this.numericCharDistance.Value);
			} catch (Exception err) {
				MessageBox.Show(err.Message);
				return;
			}
			
			this.m_itiLink.UpdateCellRegion();
			this.m_itiLink.Invalidate();
			ItiApp.MainFrame._iti6document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
			this.UpdateControls();
		}
		
		private void numericDistanceALetter_ValueChanged(object sender, System.EventArgs ea)
		{
			if (this.bLoadingPage2) {
				return;
			}
			try
			{
				int nColumn = this.comboColumn.SelectedIndex - 1;
				ItiRect ri;
				int col_count = this.m_itiLink.m_listSelectOrder.Count;
				int newValue = Convert.ToInt32(this.numericDistanceALetter.Value);
				Region unionRg = new Region();
				if (nColumn < 0) {
					for (int i = 0; i < this.m_itiLink.m_listLinkRect.Count; i++) {
						ri = this.m_itiLink.m_listLinkRect[i];
						ri.CharDistance = newValue;
						unionRg.Union(ri.ClipRegion());
					}
				} else {
					for (int i = 0; i < this.m_itiLink.m_nNumRows; i++) {
						ri = this.m_itiLink.m_listLinkRect[i * col_count + nColumn];
						ri.CharDistance = newValue;
						unionRg.Union(ri.ClipRegion());
					}
				}
				this.UpdateControls();
				if (this.m_itiLink.IsGeneralizedFontSize) {
					this.m_itiLink.GeneralizeFontSize(true);
				}
				ItiApp.MainFrame.Workspace.Invalidate(unionRg);
				ItiApp.MainFrame._iti6document.IsModified = true;
				ItiApp.MainFrame.UpdateToolStrip();
			}
			catch( Exception ex ) {
				// エラーメッセージ
				ItiApp.WriteBJYLogFile(ex.ToString());
			}
		}
				
		private void numericEdgeSize_ValueChanged(object sender, System.EventArgs ea)
		{
			// Skipped while IsLoading is set, so setting up the controls does not write back into
			// the object.
			if (this.IsLoading) {
				return;
			}
			this.m_itiLink.m_nWeightTextureLine = Convert.ToInt32(this.numericEdgeSize.Value);
			this.m_itiLink.Invalidate();
			ItiApp.MainFrame._iti6document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
			this.UpdateControls();
		}
		
		private void numericRowNumPerPage_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.IsLoading) {
				return;
			}
			int oldValue = this.m_itiLink.m_nNumRows;
			int newValue = Convert.ToInt32(this.numericRowNumPerPage.Value);
			// Values above the numeric's Maximum are clamped, and the box is reset under IsLoading
			// so this handler is not re-entered.
			if (newValue > this.numericRowNumPerPage.Maximum) {
				newValue = Convert.ToInt32(this.numericRowNumPerPage.Maximum);
				this.IsLoading = true;
				this.numericRowNumPerPage.setValue(newValue);
				this.IsLoading = false;
			}
			this.m_itiLink.m_nNumRows = newValue;
			// Rows are redistributed evenly over the current Region height; 300 high with 4 rows
			// gives bottom edges 75, 150, 225, 300.
			float h = this.m_itiLink.Region.Height / this.m_itiLink.m_nNumRows;
			this.m_itiLink.m_listHeight.Clear();
			for (int i = 0; i < this.m_itiLink.m_nNumRows; i++) {
				this.m_itiLink.m_listHeight.Add((i + 1) * h);
			}
			// Runs after m_nNumRows and m_listHeight are rebuilt, so the cell count and regions
			// follow the new row count.
			this.m_itiLink.RegulateItiRectCount();
			this.m_itiLink.UpdateCellRegion();
			//■階型レイアウト実行で、この文がメモリ不足になる
			this.m_itiLink.BeginRow = this.m_itiLink.BeginRow;
			this.m_itiLink.Invalidate();
			// When rows were removed, the formula sheet cells of those rows in each selected
			// column get an empty formula and the value "0"; the sheet column is the field id
			// minus one.
			if (oldValue > this.m_itiLink.m_nNumRows) {
				// During command-line processing the application's own formula sheet is used
				// instead of the main frame's.
				FarPoint.Win.Spread.SheetView sheet = !ItiApp.IsProcessCommandLine ? ItiApp.MainFrame.SheetForFormula : ItiApp.fpSheetForFormula;
				for (int i = this.m_itiLink.m_nNumRows; i < oldValue; i++) {
					for (int j = 0; j < this.m_itiLink.m_listSelectOrder.Count; j++)
					{
						try {
							sheet.SetFormula(i, this.m_itiLink.m_listSelectOrder[j] - 1, "");
							sheet.SetValue(i, this.m_itiLink.m_listSelectOrder[j] - 1, "0");
						}
						catch (Exception err)
						{
							ItiApp.WriteBJYLogFile(err.ToString());
						}
					}
				}
			}
			this.UpdateControls();
			ItiApp.MainFrame._iti6document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
		}
		
		private void numericRowNumPerPage_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				// A blank box on Return gets its current Value written back as text.
				if (((Control)sender).Text == "") {
					((Control)sender).Text = Convert.ToString(((NumericUpDown)sender).Value);
				}
			}
		}
		
		private void numericRowNumPerPage_LostFocus(object sender, System.EventArgs e)
		{
            //■行数がブランクのままフォーカスされて値が変わらない
            //■セル数もブランクのままフォーカスされて値が変わらない
            if (((Control)sender).Text == "")
            {
                // Both numeric box types get the same treatment: blank text is replaced by the
                // control's current Value.
                if (sender is NumericUpDown)
                {
                    ((Control)sender).Text = Convert.ToString((sender as NumericUpDown).Value);
                }
                else if (sender is Evsavo.Extension.NumericUpDownEx)
                {
                    ((Control)sender).Text = Convert.ToString((sender as Evsavo.Extension.NumericUpDownEx).Value);
                }
            }
		}
		
		private void num_clarity_ValueChanged(object sender, System.EventArgs e)
		{
			//■その他のセルに伝達されているか確認されていな
			if (this.IsLoading || this.bLoadingPage2) {
				return;
			}
			// Transparency applies to every cell of the table, with no per-column choice.
			foreach (ItiRect ri in this.m_itiLink.m_listLinkRect) {
				ri.m_nTransparent = Convert.ToInt16(this.num_clarity.Value);
			}
			this.IsLoading = true;
			// The track bar is synced under IsLoading so its own handler skips the change.
			this.track_clarity.Value = (int)this.num_clarity.Value;
			this.IsLoading = false;
			
			// The value is also stored as the default transparency in ItiRegistry.AutoValue.
			ItiRegistry.AutoValue.DecimalTransparent = Convert.ToInt16(this.num_clarity.Value);
			this.m_itiLink.Invalidate();
			ItiApp.MainFrame._iti6document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
		}
		
		/// <summary>
		/// Shared by the four margin boxes; the sender chooses which side changes. In the margin
		/// rectangle X is left, Width is right, Y is top and Height is bottom.
		/// </summary>
		private void numLeft_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.bLoadingPage2) {
				return;
			}
			RectangleF rectMargin;
			Region rtheWhole = new Region();
			int nColId = this.comboColumn.SelectedIndex; //0:全体, 1～
			int nModelId; //[row, column]
			ItiRect ri;
			if (nColId == 0) {
				// For the whole table the first cell's margins are the base; one side is changed
				// and the result is copied to every cell, so the other three sides of every cell
				// become those of the first cell.
				rectMargin = this.m_itiLink.m_listLinkRect[0].GetMargin();
				if (sender == this.numLeft) {
					rectMargin.X = Convert.ToSingle(this.numLeft.Value);
				} else if (sender == this.numRight) {
					rectMargin.Width = Convert.ToSingle(this.numRight.Value);
				} else if (sender == this.numTop) {
					rectMargin.Y = Convert.ToSingle(this.numTop.Value);
				} else {
					rectMargin.Height = Convert.ToSingle(this.numBottom.Value);
				}
				foreach (ItiRect r in this.m_itiLink.m_listLinkRect) {
					r.SetMargin(rectMargin);
				}
				rtheWhole.Union(this.m_itiLink.Region);
			} else {
				// For one column the base is that column's first-row cell, and the value is
				// rounded to a whole number before it is applied to that column in every row.
				rectMargin = this.m_itiLink.m_listLinkRect[nColId - 1].GetMargin();
				if (sender == this.numLeft) {
					rectMargin.X = Convert.ToInt32(this.numLeft.Value);
				} else if (sender == this.numRight) {
					rectMargin.Width = Convert.ToInt32(this.numRight.Value);
				} else if (sender == this.numTop) {
					rectMargin.Y = Convert.ToInt32(this.numTop.Value);
				} else {
					rectMargin.Height = Convert.ToInt32(this.numBottom.Value);
				}
				for (int row = 0; row < this.m_itiLink.m_nNumRows; row++) {
					nModelId = row * this.m_itiLink.m_listSelectOrder.Count + nColId - 1;
					ri = this.m_itiLink.m_listLinkRect[nModelId];
					ri.SetMargin(rectMargin);
					rtheWhole.Union(ri.Region);
				}
			}

			ItiApp.MainFrame.Workspace.Invalidate(rtheWhole);
			ItiApp.MainFrame._iti6document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
		}

	}
	#endregion
}
