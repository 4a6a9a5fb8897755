/*
 * Holds static character sets, settled text and an input flag for formula entry on the property
 * form, plus private enums that classify an input token and how an entry is applied.
 */
#region 参照
using FarPoint.Win.Spread.CellType;
using System.Windows.Forms;
#endregion

namespace Evsavo.PropSheet
{
    #region クラス定義
    internal partial class ItiPrpRect : Form, InterfaceObjectProperty
    {
        #region フィールド
        internal static string m_strSettleText = "";
        #endregion
        public static string strOperator = "+-&*/";
        /// <summary>
        /// Each opening character sits at the same index as its closing counterpart in
        /// strBracketClose.
        /// </summary>
        public static string strBracketOpen = "([{";
        public static string strBracketClose = ")]}";
        public static bool m_bInputSettle = true;
        private enum ActionAdd {
            Not = -1,
            Replace = 0,
            Add = 1,
        }
        private enum InputSign {
            Error = -1,
            Operator = 0,
            OpenBracket = 1,
            CloseBracket = 2,
            Number = 3,
        }
    }
    #endregion
}
