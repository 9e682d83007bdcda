/*
 * Serializable record pairing a QCAnalyteDefID with a MeanNewValue and a TwoSDNewValue for
 * Levey-Jennings reference values.
 */
using System;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    [Serializable]
    public class LeveyJenningsReferenceDataSeriesDTO
    {
        public int QCAnalyteDefID { get; set; }

        public double MeanNewValue { get; set; }
        public double TwoSDNewValue { get; set; }
    }

}
