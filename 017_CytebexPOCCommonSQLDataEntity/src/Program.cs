/*
 * Entry point builds one DeviceDO in memory, setting its name and a fresh GUID.
 */
using Cytebex.POC.Framework;
using System;
using System.Data.Entity;

namespace Cytebex.POC.Common.SQLDataEntity
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            var s = new DeviceDO();
            s.Name = "doubleDevice";
            // Guid.NewGuid yields a different random value on every run.
            s.SequenceNum = Guid.NewGuid();
        }
    }
}
