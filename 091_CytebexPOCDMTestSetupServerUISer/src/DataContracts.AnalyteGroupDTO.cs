/*
 * Names a group of analytes; the parameterless constructor leaves both Name and Analytes null.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class AnalyteGroupDTO
    {
        public string Name { get; set; }
        public List<AnalyteDTO> Analytes { get; set; }

        public AnalyteGroupDTO(){}
    }
}
