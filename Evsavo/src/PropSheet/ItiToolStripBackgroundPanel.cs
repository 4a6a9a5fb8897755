namespace Evsavo.PropSheet
{
    /// <summary>
    /// The zoom group of a page's background tool strip.
    /// </summary>
    public partial class ItiToolStripBackgroundPanel : ItiToolStripZoomPanel
    {
        public ItiToolStripBackgroundPanel()
            : base("背景画像を縮小表示します。", "背景画像を拡大表示します。")
        {
        }
    }
}
