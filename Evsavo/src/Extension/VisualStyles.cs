/*
 * Two named visual styles; XP is 0, the other is 1.
 */
namespace Evsavo.Extension
{
    public enum VisualStyles
    {
        XP,
        LotusNotes,
    }
}
