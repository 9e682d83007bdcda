/*
 * Downcasts lists element by element. Convert builds a new List<T2> by casting each T1, and
 * TestConvertor shows this on one DeviceDO stored as BaseDO, then prints its name and serial ID.
 */
using System.Collections.Generic;
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class TypeConvertor
    {
        public static void TestConvertor()
        {
            List<BaseDO> b = new List<BaseDO>();

            b.Add(new DeviceDO() { ID = 100, Name = "Bulldog", SerialID = "12345" });

            List<DeviceDO> r = Convert<BaseDO, DeviceDO>(b);

            foreach (var d in r)
            {
                Console.WriteLine("name={0}/serialID={1}",d.Name,d.SerialID);
            }
        }
        public static List<T2> Convert<T1, T2>(List<T1> t1List) where T2: T1
        {
            // Create the output list
            List<T2> lstT2 = new List<T2>();
            foreach (T1 t1 in t1List)
            {
                // Throws InvalidCastException when an element is not actually a T2.
                lstT2.Add((T2)t1);
            }
            return lstT2;
        }


    }
}
