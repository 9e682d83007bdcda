/*
 * Console tests that write devices through the shared accessor. Create builds a device with a
 * random serial, a model looked up by key 2 and the location looked up by the given ID, then saves
 * it. TestDeleteDevice saves a device and deletes it again by serial. DeleteTest prints all
 * devices and deletes the one with the given ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DBInfo;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;
using System.Data.Common;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class DeviceWriteTest
    {
        public static void Create(int LocationID)
        {   
            Random ran = new Random();

            DeviceDO device1 = new DeviceDO();
            
            DeviceModelDO devModel = DataAccessor.GetInstance().Find<DeviceModelDO>(new DeviceModelDO() , 2);


            device1.DeviceModel = devModel;
            device1.SequenceNum = Guid.NewGuid();
            // Next's upper bound is exclusive, so the serial is a number from 1000 to 29999 stored
            // as text. Name and Description both become "Device" plus that serial.
            device1.SerialID = ran.Next(1000, 30000) + "";
            device1.Name = device1.Description = "Device" + device1.SerialID;

            device1.InProduction = "Y";

            LocationDO location = new LocationDO();
            location.ID = LocationID;
            location.Name = "Bulldog";

            LocationDO currLocation = DataAccessor.GetInstance().Find<LocationDO>(new LocationDO(), LocationID);
            device1.Location = currLocation;
            // Keeps the ID of the loaded entity equal to LocationID, so the saved location key
            // matches LocationID.
            currLocation.ID = LocationID;
            device1.LocationType = Constants.LOCATION_FACILITY;
            device1.Confirmed = false;

            DataAccessor.GetInstance().SaveChanges(device1);
        }

        /// <summary>
        /// Test reassign device to a location. Active and inactive revision of the device is updated there. 
        /// 1. After run the Test, assert the active change to (Inactive Revision for Perform Operation), other 2 revision changed to Inactive. 
        /// 2. Assert the active revision include right  location. 
        /// </summary>
        public static void TestReassignLocation()
        {
           
        }

        public static void TestDeleteDevice()
        {
            DeviceDO device = new DeviceDO();
            Random ran = new Random();
            // The name gets a random number from 2 to 199999, but the serial is fixed, so repeated
            // runs insert devices that share the same serial.
            String name = "testDelete" + ran.Next(2, 200000);
            device.Name = name;
            device.Description = name;
            
            String serials = "1123887878";
            device.SerialID = serials;

              DataAccessor.GetInstance().SaveChanges(device);
              // First takes whichever device with that serial the query returns first, which after
              // repeated runs need not be the one just saved. It throws if none matches.
              DeviceDO deleteDevice = DataAccessor.GetInstance().LoadQuery<DeviceDO>(
                                 MergeOption.OverwriteChanges).Where(c => c.SerialID.Equals(serials)).First();
              deleteDevice.SetState(DOState.Exclude, true);
            Console.WriteLine("delete devcie id: {0}", deleteDevice.ID);

             DataAccessor.GetInstance().SaveChanges(deleteDevice);
        }

        public static void DeleteTest(int id)
        {
            IList<DeviceDO> devices = DataAccessor.GetInstance().Load<DeviceDO>(new DeviceDO());
            foreach (DeviceDO device in devices)
            {
                Console.WriteLine("id={0}/Name={1}", device.ID, device.Name);
            }


            // First throws InvalidOperationException when no loaded device has the given ID,
            // before anything is marked or saved.
            DeviceDO xdevice = devices.Where(c => c.ID == id).First();

            DeviceDO xdevice1 = new DeviceDO();

            xdevice1.ID = xdevice.ID;
            xdevice.ID = xdevice.ID;
            xdevice.SetState(DOState.Exclude, true);

            DataAccessor.GetInstance().SaveChanges(xdevice);
        }
      
    }
}
