/*
 * Names undo/redo kinds: create, delete, change, group and AllState, with implicit values 0 to 4.
 */
namespace Evsavo.MainClasses
{
    public enum UndoRedoState
    {
        Create,
        Delete,
        Change,
        Group,
        AllState,
    }
}
