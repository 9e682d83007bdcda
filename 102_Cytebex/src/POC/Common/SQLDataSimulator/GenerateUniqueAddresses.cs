/*
 * Generates random strings until a set holds the requested number of distinct entries, drawing the
 * pieces from RawDataRepository through Randomizer. Both classes implement IAutoDataGenTask,
 * exposing a command string and Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    internal class CreateRandFemaleName : IAutoDataGenTask
    {
        public string Command { get { return "GenRandFemaleName"; } }

        public void Run()
        {
            String FName = Randomizer.Instance.PickOne(RawDataRepository.Instance.FemaleNames);
        }
    }
    
    public class GenerateUniqueAddresses : IAutoDataGenTask
    {
        public GenerateUniqueAddresses(int numRequested)
        {
            _numRequested = numRequested;
        }

        public List<string> Names
        {
            get
            {
                return _uniqueNames.ToList<String>();
            }
        }

        public string Command { get { return "GenerateUniqueAddresses"; } }

        public void Run()
        {
            // The do-while runs at least once, so a request of 0 still yields one address. The
            // loop stops only when the set reaches the requested count, so that count must not
            // exceed the number of distinct combinations the sources can form.
            do
            {
                int number = Randomizer.Instance.PickRandNumber();
                String streetName = Randomizer.Instance.PickOne(RawDataRepository.Instance.Streets);

                String city = Randomizer.Instance.PickOne(RawDataRepository.Instance.Towns);
                String state = Randomizer.Instance.PickOne(RawDataRepository.Instance.States);
                String zipCode = Randomizer.Instance.PickZipCode();
            
                // Parts are joined with colons as number:street:city:state:zip, and HashSet.Add
                // silently drops any repeat.
                String addr = String.Format("{0}:{1}:{2}:{3}:{4}",number,streetName,city,state,zipCode);

                _uniqueNames.Add(addr);
            } while (_uniqueNames.Count < _numRequested);
        }

        private int _numRequested;

        //our unique names, the HasSet object only contain non-duplicated entities
        HashSet<String> _uniqueNames = new HashSet<String>();
    }
}
