/*
 * Builds the requested number of distinct female full names by pairing random first names with
 * random last names until the set is large enough. Names returns a new list copy of the set on
 * each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class GenerateUniqueFemaleNames : IAutoDataGenTask
    {
        public GenerateUniqueFemaleNames(int numRequested)
        {
            _numRequested = numRequested;
        }

        public List<String> Names
        {
            get
            {
                return _uniqueNames.ToList<String>();
            }
        }

        public string Command { get { return "GenerateUniqueFemaleNames"; } }

        public void Run()
        {
            // The loop runs at least once, even for a count of 0, and never ends if there are
            // fewer distinct first/last pairs than requested.
            do
            {
                String FName = Randomizer.Instance.PickOne(RawDataRepository.Instance.FemaleNames);
            String LName = Randomizer.Instance.PickOne(RawDataRepository.Instance.LastNames);

            String fullName = String.Format("{0} {1}", FName, LName);

            _uniqueNames.Add(fullName);
            } while (_uniqueNames.Count < _numRequested);
        }

        private int _numRequested;

        //our unique names, the HasSet object only contain non-duplicated entities
        HashSet<String> _uniqueNames = new HashSet<String>();
    }
}
