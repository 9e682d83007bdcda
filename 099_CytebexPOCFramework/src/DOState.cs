namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Stored in a byte; tracks whether an object must be inserted, updated or deleted when saved.
    /// </summary>
    public enum DOState : byte 
    { 
        New, 
        Saved, 
        Modified,
        Delete
    }
}
