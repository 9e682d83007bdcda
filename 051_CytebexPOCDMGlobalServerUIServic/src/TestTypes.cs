/*
 * Pairs a numeric test type ID with its name, as public fields.
 */
namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class TestTypes
    {
        public int TestTypeID;
        public string TestTypeName;
    }
}
