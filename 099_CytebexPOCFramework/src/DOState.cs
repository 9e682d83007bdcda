/*
 * Tracks a data object's persistence state in one byte, with New as the default zero value. Later
 * names are aliases that share the first four values.
 */
namespace Cytebex.POC.Framework
{
    public enum DOState : byte 
    { 
        New, 
        Saved, 
        Modified,
        Delete,

        // the names the callers use for the same states
        Created = New, CREATED = New, Create = New, Creation = New, NEW = New, Added = New, ADD = New,
        /// <summary>
        /// An alias compares equal to the member it names, but ToString or Enum.GetName on such a
        /// value may give any of the names that share it.
        /// </summary>
        UnSaved = New, Create_Assigned = New, CreatedUnchanged = New,
        None = Saved, Unspecified = Saved,
        Updated = Modified, UPDATED = Modified, Update = Modified, UPDATE = Modified, U = Modified, MODIFIED = Modified,
        Changed = Modified, CHANGED = Modified, Dirty = Modified, DIRTY = Modified, Edit_Changed = Modified,
        Deleted = Delete, DELETED = Delete, MARKED_FOR_DELETION = Delete, Delete_Assigned = Delete, Exclude = Delete
    }
}
