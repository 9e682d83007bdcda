/*
 * Seeds the database with simulated device records. The static CreateDevice loads shared location
 * and model lists once through init. It then builds the requested number of devices through
 * BDDevice and IStatDevice instances, whose instance CreateDevice takes the model from the virtual
 * GetModel, fills in serial, name, port and a random base location, and saves the record.
 * CreateDFDeviceByAPI instead builds i-STAT500 devices in memory and hands each one to
 * DeviceManager. The static counters are shared by all instances, so serials and names keep rising
 * across calls within one process.
 */
namespace Cytebex.POC.Common.SQLDataSimulator
{
    using System;
    using System.Collections.Generic;
    using Cytebex.POC.Framework;
    using Cytebex.POC.Common.DataProvider;
    using System.Linq;
    using Cytebex.POC.DM.DeviceManagement;

    public class DeviceSim : IDevice
    {
        /// <summary>
        /// Holds only locations whose type has IsBase set. It stays null until init runs, so init
        /// must come before any instance CreateDevice.
        /// </summary>
        protected static List<LocationDO> _Locations;
        protected static List<DeviceModelDO> _Models;
        public static int _INIT_DEVICE_NUM = 1;
        private static int _InitSerialID = 100000;
        protected Random random = new Random();
        /// <summary>
        /// Set by init so that the location and model lists are loaded only once per process.
        /// </summary>
        private static bool _STARTED = false;

        public enum MODEL
        {
            ISTAT = 0,
            BD = 1
        }

        public static void CreateDevice(int iSCount, int bdCount)
        {

            var da = DataAccessor.GetInstance();
            // Loading happens before any device is built because each device picks from
            // _Locations. Later calls reuse the cached lists even if the database has changed
            // since.
            init(da);

            //create BD device
            for (int i = 0; i < bdCount; i++)
            {
                CreateBDDevice(da);
            }


            //create iStat device
            for (int i = 0; i < iSCount ; i++)
            {
                CreateISTATDevice(da);
            }
        }

        public static int CurrentCount
        {
            get
            {
                // Gets the count by loading every device record.
                return DataAccessor.GetInstance().Load(new DeviceDO()).Count;
            }
        }
        public static void CreateDFDeviceByAPI(int count)
        {
            Console.WriteLine("create device for iSTAT500: count ={0} .....", count);
            Random r = new Random();
            List<DeviceDO> devices = new List<DeviceDO>();
            // Because of the pre-increment, the first device gets serial "D10001" and name
            // "Name10001". The counter restarts at 10000 on every call, so repeated calls produce
            // the same serials.
            int deviceBegin = 10000;
            DataAccessor da = new DataAccessor();
            // First throws if no location is named "Unassigned". The model lookup further down
            // behaves the same way.
            LocationDO defaultLocation = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "Unassigned").First();
            List<LocationDO> Locations = new List<LocationDO>();
            // This probe checks that at least one Dept location exists before the list is loaded.
            // If there is none, every device falls back to the Unassigned location.
            LocationDO deptLc = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.LocationType.Name == "Dept" ).FirstOrDefault();
            if (deptLc != null)
            {
                Locations = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.LocationType.Name == "Dept" ).ToList();
            }
         
            DeviceModelDO model = da.LoadQuery<DeviceModelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "i-STAT500").First();
            for (int i = 0; i < count; i++)
            {
               
                DeviceDO device = new DeviceDO();
                string serialId = "D" + ++deviceBegin;
                device.SerialID = serialId;
                device.Name = "Name"+deviceBegin;
                device.DeviceModel = model;
                if (Locations.Count > 0) {
                    int index = r.Next(Locations.Count);
                    device.Location = Locations[index];
                }
                else
                {
                    device.Location = defaultLocation;
                }
               
                device.InProduction = "Y";
                
                devices.Add(device);
            }

            DeviceManager deviceManager = new DeviceManager();

            foreach(var d in devices)
            {
                bool isSuccessful = false;
                string message = "";
                // The success flag and message are discarded, so a failed creation goes
                // unreported.
                deviceManager.CreateDevice(d,  "Sys", out isSuccessful,out message);
            }
            da.Dispose();
            Console.WriteLine("create device for iSTAT500 completed: count ={0}", count);

        }
        protected static void CreateBDDevice(DataAccessor da)
        {
            IDevice device = new BDDevice();
            device.CreateDevice(da);
        }


        protected static void CreateISTATDevice(DataAccessor da)
        {
            IDevice device = new IStatDevice();
            device.CreateDevice(da);
        }

        public void CreateDevice(DataAccessor da)
        {
            DeviceDO device = new DeviceDO();
            DeviceModelDO modelDo = GetModel();
            device.DeviceModel = modelDo;
            device.SequenceNum = Guid.NewGuid();
            string assetTag = Guid.NewGuid().ToString();

            // Post-increment, so the first simulated device gets serial "100000", the next
            // "100001", and so on.
            int assNum = _InitSerialID++;
            string serialId = assNum + "";
            device.SerialID = serialId;


            device.Port = 9201 + "";


            // The shared counter gives each name a suffix, for example a model name followed by 1,
            // then 2. The name is also used as the description.
            string name = modelDo.Name + (_INIT_DEVICE_NUM++);
            device.Name = device.Description = name;
            device.InProduction = "Y";

            // Next(0, Count) yields an index from 0 to Count-1. An empty list makes Next throw.
            device.Location = _Locations[ random.Next(0,_Locations.Count)];

            device.Confirmed = false;
            device.LocationType = Cytebex.POC.Framework.Constants.LOCATION_LOCATION;
            da.SaveChanges(device);

        }

        public virtual DeviceModelDO GetModel()
        {
            // The base class returns no model, yet CreateDevice reads modelDo.Name, so device
            // creation needs a GetModel that returns a non-null model.
            return null;
        }


        protected static void init(DataAccessor da )
        {
            if (_STARTED)
            {
                return;
            }
            _Locations = da.Load<LocationDO>(new LocationDO()).Where(c => c.LocationType.IsBase == true).ToList();
            _Models = da.Load<DeviceModelDO>(new DeviceModelDO());
            _STARTED = true;
        }

    }
}
