/*
 * Builds a DeviceModelDO from one tab-separated line, using the first field as Name and the second
 * as Description; any later fields are ignored.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class DeviceModelLoader
    {
        protected BaseDO LoadLine(String line)
        {
            String[] lineNames = line.Split('\t');
            return new DeviceModelDO
            {
                Name = lineNames[0],
                Description = lineNames[1]
            };
        }
    }
}
