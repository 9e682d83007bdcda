/*
 * Helpers for the simulator. GenUniqueAddress builds a new, unsaved address from random building
 * numbers, streets, states, towns and zip codes. ReadFile returns a text file's lines, or null
 * when the file is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    class Utility
    {
        public static AddressDO GenUniqueAddress()
        {
            string chrEmpty = string.Empty;
            string street = string.Empty;

            string log = string.Empty;

            var da = DataAccessor.GetInstance();
            string city = string.Empty;
            string state = string.Empty;

            int buildingNum = 0;
            string zip = string.Empty;

            AddressDO addressDO = null;

            buildingNum = Randomizer.Instance.PickRandNumber();
            // Street, state, town and zip are each drawn independently, so city, state and zip are
            // not matched to one another.
            street = Randomizer.Instance.PickOne(RawDataRepository.Instance.Streets);
            state = Randomizer.Instance.PickOne(RawDataRepository.Instance.States);
            city = Randomizer.Instance.PickOne(RawDataRepository.Instance.Towns);
            zip = Randomizer.Instance.PickZipCode();

            string streetAddress = string.Format("{0} {1}", buildingNum, street);
       
            if (addressDO == null)
            {
                addressDO = new AddressDO();
                // Building number and street are joined with a space, e.g. 42 and Oak St give "42
                // Oak St".
                addressDO.Street = string.Format("{0} {1}", buildingNum, street);
                addressDO.City = city;
                addressDO.Country = "USA";
                addressDO.CreateTime = System.DateTime.Now;
                addressDO.StateProvince = state;
                addressDO.Zip = zip;
            }
            return addressDO;

        }

        public static List<string> ReadFile(string filePath)
        {
            var chrList = new List<string>();
            // A missing file gives null, while an existing empty file gives an empty list, so
            // callers can tell the two apart.
            if (File.Exists(filePath) == false) { return null; }

            using (StreamReader file = new StreamReader(filePath))
            {
                string line;
                while ((line = file.ReadLine()) != null)
                {
                    chrList.Add(line);
                }
            }
            return chrList;
        }
    }
}
