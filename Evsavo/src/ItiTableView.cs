namespace Evsavo
{
    /// <summary>
    /// Zoom steps of the table pane, in percent, smallest first; the track bar runs from the
    /// first to the last and the zoom combo lists them.
    /// </summary>
    internal static partial class ItiTableView
    {
        public static int[] m_nlistZoomTable = new int[] { 25, 50, 75, 100, 125, 150, 200, 300, 400 };

        /// <summary>
        /// The step chosen last (100% at the start, the fourth entry, as a new table resets it).
        /// </summary>
        public static int m_nIdxZoomTable = 3;
    }
}
