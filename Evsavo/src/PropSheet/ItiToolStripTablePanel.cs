namespace Evsavo.PropSheet
{
    /// <summary>
    /// The zoom group of a page's table tool strip.
    /// </summary>
    public partial class ItiToolStripTablePanel : ItiToolStripZoomPanel
    {
        public ItiToolStripTablePanel()
            : base("表データを縮小表示します。", "表データを拡大表示します。")
        {
        }
    }
}
