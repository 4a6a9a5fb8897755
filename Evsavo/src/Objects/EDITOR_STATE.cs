namespace Evsavo.Objects
{
    /// <summary>
    /// The in-place text editor's state: NULL before its first use, HIDE when closed, EDITING
    /// while it edits a text object, CANDIDATING while it waits over a selected text object for
    /// typing to start.
    /// </summary>
    public enum EDITOR_STATE
    {
        NULL,
        HIDE,
        EDITING,
        CANDIDATING,
    }

    /// <summary>
    /// How the digits of a text are converted: not at all, to half width or to full width.
    /// ITI_CONVERT_NODEF and ITI_CONVERT_Hantuzen (half to full) are the same values under the
    /// names the sheet's check box uses.
    /// </summary>
    public enum CONVERT_HALF2FULL
    {
        NONE = 0,
        HALF = 1,
        FULL = 2,
        ITI_CONVERT_NODEF = NONE,
        ITI_CONVERT_Hantuzen = FULL,
    }
}
