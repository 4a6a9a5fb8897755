/*
 * Gives the program's fixed Japanese interface texts and its toolbar, menu and object-button
 * images as static read-only properties of one internal class. Each string property returns the
 * same literal on every read. Every image property calls Blank, so each read of an image builds a
 * new 16 by 16 bitmap rather than handing out a shared, cached one. Nothing is loaded from files
 * or resource streams, so a read cannot fail for a missing resource. The class holds no state, so
 * there is nothing to set up and no order of calls to keep.
 */
using System.Drawing;

namespace Evsavo.Properties
{
    /// <summary>
    /// The program's strings and images. The images are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Every image below comes from this one helper, so a change to the size or content here
        /// applies to all the Bitmap properties at once.
        /// </summary>
        private static Bitmap Blank()
        {
            // A Bitmap made from just a width and height uses 32 bits per pixel with alpha, and
            // every pixel starts fully transparent. The object is not shared: each caller owns the
            // one it gets and may dispose it without affecting later reads, which get a new one.
            return new Bitmap(16, 16);
        }


        /// <summary>
        /// The string properties have no setter, so their text cannot be changed at run time. The
        /// messages down to TipTwainSetting are in Japanese and are shown as they are, except where
        /// they carry a format slot.
        /// </summary>
        internal static string ContextMenuChangeCellSizes { get { return "セルサイズの変更"; } }
        internal static string ErrorOverloadObject { get { return "オブジェクトの数が上限を超えるため、これ以上作成できません。"; } }
        internal static string FailureSaveTable { get { return "表データの保存に失敗しました。"; } }
        /// <summary>
        /// {0} is a composite-format slot to be filled through string.Format with the file name.
        /// For example, string.Format(FileNoFile, "a.csv") puts a.csv in place of {0}; shown
        /// unformatted, the braces appear literally.
        /// </summary>
        internal static string FileNoFile { get { return "ファイル {0} が見つかりません。"; } }
        /// <summary>
        /// Laid out as a file dialog Filter, with descriptions and patterns alternating and split
        /// by |, which gives six choices. FilterIndex is 1-based: index 1 picks CSV, 5 picks the
        /// four table extensions joined by ;, and 6 picks every file. Adding a choice needs both
        /// halves, since a Filter with an odd number of parts makes the dialog throw.
        /// </summary>
        internal static string FilterTableFile { get { return "CSV ファイル (*.csv)|*.csv|テキスト ファイル (*.txt)|*.txt|Excel 97-2003 ブック (*.xls)|*.xls|Excel ブック (*.xlsx)|*.xlsx|すべての表データ (*.csv;*.txt;*.xls;*.xlsx)|*.csv;*.txt;*.xls;*.xlsx|すべてのファイル (*.*)|*.*"; } }
        internal static string InvalidFontName { get { return "フォント名が正しくありません。"; } }
        /// <summary>
        /// States the accepted font size as at least 1 and below 1000. This property only holds the
        /// text and checks nothing itself, so changing the limits needs a matching change wherever
        /// sizes are checked.
        /// </summary>
        internal static string InvalidFontSizeRange { get { return "フォントサイズは 1 以上 1000 未満の値を入力してください。"; } }
        /// <summary>
        /// InvalidFormula and InvalidFormulaReference are separate texts: one for a formula that is
        /// wrong as a whole, and one for a wrong reference inside a formula.
        /// </summary>
        internal static string InvalidFormula { get { return "計算式が正しくありません。"; } }
        internal static string InvalidFormulaReference { get { return "計算式の参照が正しくありません。"; } }
        internal static string InvalidNumberValue { get { return "数値が正しくありません。"; } }
        internal static string InvalidTableFile { get { return "表データのファイルとして読み込めません。"; } }
        /// <summary>
        /// This message and the next end in a yes-or-no question about deleting an object when the
        /// column count changes. They suit a confirmation box with two answers rather than a plain
        /// notice.
        /// </summary>
        internal static string MsgDeleteLabelObject { get { return "列数が変わるため、ラベル表オブジェクトを削除します。よろしいですか？"; } }
        internal static string MsgDeleteTableLink { get { return "列数が変わるため、表リンクオブジェクトを削除します。よろしいですか？"; } }
        internal static string MsgEquInputSettle { get { return "計算式の入力を確定してください。"; } }
        internal static string TipFileOpen { get { return "保存したファイルを開きます。"; } }
        internal static string TipImageOpen { get { return "画像ファイルを背景として読み込みます。"; } }
        internal static string TipScannerRead { get { return "スキャナから背景を読み込みます。"; } }
        internal static string TipShowNext { get { return "次回の起動時にこの画面を表示しません。"; } }
        internal static string TipTwainSetting { get { return "使用する TWAIN 機器を選択します。"; } }
        /// <summary>
        /// The image properties start here and run to the end of the class. Each returns Blank(),
        /// so all of them look alike and fully transparent, and a control given one shows no
        /// picture.
        /// </summary>
        internal static Bitmap AlignBottom { get { return Blank(); } }
        internal static Bitmap AlignCenter { get { return Blank(); } }
        internal static Bitmap AlignHeight { get { return Blank(); } }
        internal static Bitmap AlignLeft { get { return Blank(); } }
        internal static Bitmap AlignMiddle { get { return Blank(); } }
        internal static Bitmap AlignRight { get { return Blank(); } }
        internal static Bitmap AlignTop { get { return Blank(); } }
        internal static Bitmap AlignWidth { get { return Blank(); } }
        /// <summary>
        /// Images come in groups, such as the _00, _01 and _02 triples and the Disable, Down,
        /// Normal and Over sets. Every member returns Blank, so the states of one button cannot be
        /// told apart on screen.
        /// </summary>
        internal static Bitmap Bitmap_00 { get { return Blank(); } }
        internal static Bitmap Bitmap_01 { get { return Blank(); } }
        internal static Bitmap Bitmap_02 { get { return Blank(); } }
        internal static Bitmap CheckObj_Disable { get { return Blank(); } }
        internal static Bitmap CheckObj_Down { get { return Blank(); } }
        internal static Bitmap CheckObj_Normal { get { return Blank(); } }
        internal static Bitmap CheckObj_Over { get { return Blank(); } }
        internal static Bitmap FileOpen_00 { get { return Blank(); } }
        internal static Bitmap FileOpen_01 { get { return Blank(); } }
        internal static Bitmap FileOpen_02 { get { return Blank(); } }
        internal static Bitmap FontBold { get { return Blank(); } }
        internal static Bitmap FontItalic { get { return Blank(); } }
        internal static Bitmap FontStrike { get { return Blank(); } }
        internal static Bitmap FontUnderline { get { return Blank(); } }
        internal static Bitmap ImageObj_Disable { get { return Blank(); } }
        internal static Bitmap ImageObj_Down { get { return Blank(); } }
        internal static Bitmap ImageObj_Normal { get { return Blank(); } }
        internal static Bitmap ImageObj_Over { get { return Blank(); } }
        internal static Bitmap LabelObj_Disable { get { return Blank(); } }
        internal static Bitmap LabelObj_Down { get { return Blank(); } }
        internal static Bitmap LabelObj_Normal { get { return Blank(); } }
        internal static Bitmap LabelObj_Over { get { return Blank(); } }
        internal static Bitmap PreviewIcon_Image { get { return Blank(); } }
        internal static Bitmap SaveAsPDF { get { return Blank(); } }
        internal static Bitmap SaveAsPDFDisabled { get { return Blank(); } }
        internal static Bitmap Scanner_00 { get { return Blank(); } }
        internal static Bitmap Scanner_01 { get { return Blank(); } }
        internal static Bitmap Scanner_02 { get { return Blank(); } }
        internal static Bitmap SettleEquation { get { return Blank(); } }
        internal static Bitmap ShapeObj_Disable { get { return Blank(); } }
        internal static Bitmap ShapeObj_Down { get { return Blank(); } }
        internal static Bitmap ShapeObj_Normal { get { return Blank(); } }
        internal static Bitmap ShapeObj_Over { get { return Blank(); } }
        internal static Bitmap StartupDialogBack { get { return Blank(); } }
        internal static Bitmap TWAIN_00 { get { return Blank(); } }
        internal static Bitmap TWAIN_01 { get { return Blank(); } }
        internal static Bitmap TWAIN_02 { get { return Blank(); } }
        internal static Bitmap TableObj_Disable { get { return Blank(); } }
        internal static Bitmap TableObj_Down { get { return Blank(); } }
        internal static Bitmap TableObj_Noraml { get { return Blank(); } }
        internal static Bitmap TableObj_Over { get { return Blank(); } }
        internal static Bitmap TextArrayObj_Down { get { return Blank(); } }
        internal static Bitmap TextArrayObj_Normal { get { return Blank(); } }
        internal static Bitmap TextArrayObj_Over { get { return Blank(); } }
        internal static Bitmap TextArray_Disable { get { return Blank(); } }
        internal static Bitmap TextObj_Disable { get { return Blank(); } }
        internal static Bitmap TextObj_Down { get { return Blank(); } }
        internal static Bitmap TextObj_Normal { get { return Blank(); } }
        internal static Bitmap TextObj_Over { get { return Blank(); } }
        /// <summary>
        /// Each image from here to _8_4 has a matching _disabled property. Both halves return
        /// Blank, so an enabled button and a disabled one render identically.
        /// </summary>
        internal static Bitmap _1_new { get { return Blank(); } }
        internal static Bitmap _1_new_disabled { get { return Blank(); } }
        internal static Bitmap _1_open { get { return Blank(); } }
        internal static Bitmap _1_open_disabled { get { return Blank(); } }
        internal static Bitmap _1_save { get { return Blank(); } }
        internal static Bitmap _1_save_disabled { get { return Blank(); } }
        internal static Bitmap _2_export { get { return Blank(); } }
        internal static Bitmap _2_export_disabled { get { return Blank(); } }
        internal static Bitmap _2_import { get { return Blank(); } }
        internal static Bitmap _2_import__disabled { get { return Blank(); } }
        internal static Bitmap _2_scan { get { return Blank(); } }
        internal static Bitmap _2_scan_disabled { get { return Blank(); } }
        internal static Bitmap _3_1 { get { return Blank(); } }
        internal static Bitmap _3_1_disabled { get { return Blank(); } }
        internal static Bitmap _3_2 { get { return Blank(); } }
        internal static Bitmap _3_2_disabled { get { return Blank(); } }
        internal static Bitmap _3_3 { get { return Blank(); } }
        internal static Bitmap _3_3_disabled { get { return Blank(); } }
        internal static Bitmap _3_4 { get { return Blank(); } }
        internal static Bitmap _3_4_disabled { get { return Blank(); } }
        internal static Bitmap _4_1 { get { return Blank(); } }
        internal static Bitmap _4_1_disabled { get { return Blank(); } }
        internal static Bitmap _4_2 { get { return Blank(); } }
        internal static Bitmap _4_2_disabled { get { return Blank(); } }
        internal static Bitmap _5_1 { get { return Blank(); } }
        internal static Bitmap _5_1_disabled { get { return Blank(); } }
        internal static Bitmap _5_2 { get { return Blank(); } }
        internal static Bitmap _5_2_disabled { get { return Blank(); } }
        internal static Bitmap _6_1 { get { return Blank(); } }
        internal static Bitmap _6_1_disabled { get { return Blank(); } }
        internal static Bitmap _6_2 { get { return Blank(); } }
        internal static Bitmap _6_2_disabled { get { return Blank(); } }
        internal static Bitmap _6_3 { get { return Blank(); } }
        internal static Bitmap _6_3_disabled { get { return Blank(); } }
        internal static Bitmap _7_2 { get { return Blank(); } }
        internal static Bitmap _7_2_disabled { get { return Blank(); } }
        internal static Bitmap _7_3 { get { return Blank(); } }
        internal static Bitmap _7_3_disabled { get { return Blank(); } }
        internal static Bitmap _7_print { get { return Blank(); } }
        internal static Bitmap _7_print_disabled { get { return Blank(); } }
        internal static Bitmap _8_1 { get { return Blank(); } }
        internal static Bitmap _8_1_disabled { get { return Blank(); } }
        internal static Bitmap _8_2 { get { return Blank(); } }
        internal static Bitmap _8_2_disabled { get { return Blank(); } }
        internal static Bitmap _8_3 { get { return Blank(); } }
        internal static Bitmap _8_3_disabled { get { return Blank(); } }
        internal static Bitmap _8_4 { get { return Blank(); } }
        internal static Bitmap _8_4_disabled { get { return Blank(); } }
        /// <summary>
        /// Like the others, these two allocate a new bitmap on each read. Code that switches
        /// between them often can keep the two it got once instead of rereading them, which saves
        /// allocating and disposing.
        /// </summary>
        internal static Bitmap _checked { get { return Blank(); } }
        internal static Bitmap _unchecked { get { return Blank(); } }
        internal static Bitmap background { get { return Blank(); } }
        internal static Bitmap collapse_bk { get { return Blank(); } }
        internal static Bitmap expand_bk { get { return Blank(); } }
        internal static Bitmap property_label_background { get { return Blank(); } }
        internal static Bitmap property_label_background2 { get { return Blank(); } }
        internal static Bitmap property_label_background3 { get { return Blank(); } }
        internal static Bitmap property_splitter { get { return Blank(); } }
        /// <summary>
        /// The toolStrip images below pair an _Image with an _ImageD only in some cases. This one
        /// and the next three have no D form, so code that looks for the D form has to cope with
        /// its absence.
        /// </summary>
        internal static Bitmap toolStripBackgroundAdjustAngle_Image { get { return Blank(); } }
        internal static Bitmap toolStripBackgroundExpert_Image { get { return Blank(); } }
        internal static Bitmap toolStripBackgroundFromFile_Image { get { return Blank(); } }
        internal static Bitmap toolStripBackgroundFromScanner_Image { get { return Blank(); } }
        internal static Bitmap toolStripBackgroundRotateCW_Image { get { return Blank(); } }
        internal static Bitmap toolStripBackgroundRotateCW_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripBackgroundZoomAll_Image { get { return Blank(); } }
        internal static Bitmap toolStripBackgroundZoomAll_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripBackgroundZoomNormal_Image { get { return Blank(); } }
        internal static Bitmap toolStripBackgroundZoomNormal_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripEditCopy_Image { get { return Blank(); } }
        internal static Bitmap toolStripEditCopy_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripEditCut_Image { get { return Blank(); } }
        internal static Bitmap toolStripEditCut_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripEditDelete_Image { get { return Blank(); } }
        internal static Bitmap toolStripEditDelete_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripEditPaste_Image { get { return Blank(); } }
        internal static Bitmap toolStripEditPaste_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripEditRedo_Image { get { return Blank(); } }
        internal static Bitmap toolStripEditRedo_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripEditUndo_Image { get { return Blank(); } }
        internal static Bitmap toolStripEditUndo_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripObjectFieldInfo_Image { get { return Blank(); } }
        internal static Bitmap toolStripObjectFieldInfo_ImageD { get { return Blank(); } }
        /// <summary>
        /// This _Image, like TableAutoSize and TableDock below, has no _ImageD partner.
        /// </summary>
        internal static Bitmap toolStripObjectSelectObject_Image { get { return Blank(); } }
        internal static Bitmap toolStripTableAutoSize_Image { get { return Blank(); } }
        internal static Bitmap toolStripTableDock_Image { get { return Blank(); } }
        internal static Bitmap toolStripTableNew_Image { get { return Blank(); } }
        internal static Bitmap toolStripTableNew_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripTableOpen_Image { get { return Blank(); } }
        internal static Bitmap toolStripTableOpen_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripTableSave_Image { get { return Blank(); } }
        internal static Bitmap toolStripTableSave_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripTableSize_Image { get { return Blank(); } }
        internal static Bitmap toolStripTableSize_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripViewGrid_Image { get { return Blank(); } }
        internal static Bitmap toolStripViewGrid_ImageD { get { return Blank(); } }
        internal static Bitmap toolStripViewRuler_Image { get { return Blank(); } }
        internal static Bitmap toolStripViewRuler_ImageD { get { return Blank(); } }
        /// <summary>
        /// This name starts with toolstrip in lower case. C# names are case-sensitive, so callers
        /// must use this exact spelling.
        /// </summary>
        internal static Bitmap toolstripBackgroundAdjustOffset_Image { get { return Blank(); } }
    }
}
