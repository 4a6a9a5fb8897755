/*
 * Part of the print-confirmation form: a screen DPI lookup, unit names in Japanese and English,
 * and a list of zoom steps.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.PropSheet.Commons
{
	/// <summary>
	/// 印刷確認するフォームクラス。
	/// </summary>
	public partial class ConfirmPrint : System.Windows.Forms.Form
	{
        /// <summary>
        /// Always returns true.
        /// </summary>
        private bool DisplaySystemPixelUnit { get { return true; } }

        #region [ screenscale ]
        internal static PointF ScreenResolution
        {
            get
            {
                // With no open form there is nothing to draw on, so 96 DPI is used.
                if (Application.OpenForms.Count < 1)
                    return new PointF(96, 96);
                // DPI is read from the first open form.
                Graphics gr = Application.OpenForms[0].CreateGraphics();
                return new PointF(gr.DpiX, gr.DpiY);
            }
        }
        #endregion

        #region [ unit ]
        /// <summary>
        /// Index-aligned with UNIT_TEXT_ENGLISH: index 0 is millimetres in both, index 4 pixels.
        /// </summary>
        internal static string[] UNIT_TEXT_JAPAN = { "ミリメートル", "インチ", "ポイント", "センチメートル", "ピクセル" };
        internal static string[] UNIT_TEXT_ENGLISH = { "mm", "Inch", "pt", "cm", "px" };
        #endregion

        /// <summary>
        /// Ascending values from 5 to 200.
        /// </summary>
        int[] zoom_list = { 5, 12, 25, 50, 100, 150, 200 };
    }
}
