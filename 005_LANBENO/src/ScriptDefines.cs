/*
 * Enums for a script line's result state and a list sort direction.
 */
namespace LANBENO
{
    public enum ScriptLineState
    {
        Undetermined = 0,
        Success = 1,
        Error = 2,
    }

    public enum ScriptListViewSortOrder
    {
        Ascending = 0,
        Descending = 1,
    }
}
