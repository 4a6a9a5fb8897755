namespace Evsavo
{
    /// <summary>
    /// What a step of the table's undo history did. ChangeValues is the plain edit of cell
    /// values (and their cell types) in a range.
    /// </summary>
    public enum ItiUnRedoAction
    {
        AddColumns,
        InsertColumns,
        DeleteColumns,
        AddRows,
        InsertRows,
        DeleteRows,
        ChangeCellSizes,
        ChangeValues,
    }
}
