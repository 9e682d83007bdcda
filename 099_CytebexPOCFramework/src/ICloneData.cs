/*
 * Clones or copies an object, with flags for a deep copy and new identifiers.
 */
namespace Cytebex.POC.Framework
{
    public interface ICloneData
    {
        object Clone(bool isDeep, bool isNewID);
        void Copy(object target, bool isDeep, bool isNewID);
    }
}
