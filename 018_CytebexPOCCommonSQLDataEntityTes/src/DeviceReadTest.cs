/*
 * Console read test that loads every role and every device through the shared accessor, then
 * prints role names followed by device IDs with their serials.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DBInfo;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class DeviceReadTest
    {
        public static void ReadAll()
        {
            // Each Load call gets a new, unset instance of the type to load, and the whole list
            // comes back before any printing.
            IList<RoleDO> roles = DataAccessor.GetInstance().Load<RoleDO>(new RoleDO());
            foreach (RoleDO role in roles)
            {
                Console.WriteLine("name={0}", role.Name);
            }

            IList<DeviceDO> devices = DataAccessor.GetInstance().Load<DeviceDO>(new DeviceDO());
            foreach (DeviceDO device in devices)
             {
                Console.WriteLine("deviceID={0}/serials#={1}", device.ID, device.SerialID);
            }
        }

        public static void ReadByID(int id)
        {
        }
    }
}
