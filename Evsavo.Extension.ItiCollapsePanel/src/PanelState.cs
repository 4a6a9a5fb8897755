namespace Evsavo.Extension.ItiCollapsePanel
{
    /// <summary>
    ///   State of an ItiCollapsiblePanel. ItiCollapsiblePanelBar sizes Expanded panels itself,
    ///   counts a Collapsed one by its title bar and a Default one by its MaximumSize.
    /// </summary>
    public enum PanelState
    {
        Expanded,
        Collapsed,
        Default
    }
}
