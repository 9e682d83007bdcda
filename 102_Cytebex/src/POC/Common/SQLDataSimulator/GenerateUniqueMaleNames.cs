/*
 * Works like the female generator but draws first names from MaleNames. Names copies the set into
 * a new list on each read, in HashSet enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    internal class GenerateUniqueMaleNames : IAutoDataGenTask
    {
        public GenerateUniqueMaleNames(int numRequested)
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

        public string Command { get { return "GenerateUniqueMaleNames"; } }

        public void Run()
        {
            do
            {
                String FName = Randomizer.Instance.PickOne(RawDataRepository.Instance.MaleNames);
                String LName = Randomizer.Instance.PickOne(RawDataRepository.Instance.LastNames);

                // A space joins the parts, so first "A" and last "B" give "A B". A repeated pair
                // is ignored by the set, and the loop simply draws again.
                String fullName = String.Format("{0} {1}", FName, LName);

                _uniqueNames.Add(fullName);
            } while (_uniqueNames.Count < _numRequested);
        }

        private int _numRequested;

        //our unique names, the HasSet object only contain non-duplicated entities
        HashSet<String> _uniqueNames = new HashSet<String>();
    }
}
