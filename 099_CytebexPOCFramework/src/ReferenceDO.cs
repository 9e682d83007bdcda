/*
 * Empty subclass of BaseDO with only a parameterless constructor.
 */
namespace Cytebex.POC.Framework
{
    public class ReferenceDO:BaseDO
    {
        public ReferenceDO()
        { }
    }
}
