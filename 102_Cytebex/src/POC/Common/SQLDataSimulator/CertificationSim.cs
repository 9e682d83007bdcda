/*
 * Fills the database with simulated certification records that tie operators to device models,
 * with random start and expiration dates and random subsets of each model's cartridge types. Each
 * public entry point opens a DataAccessor, loads the device models and roles it needs by name or
 * ID, builds CertificationDO objects in memory, and writes them with SaveChanges.
 * CreateCertification first gives operators a random base home location and then certifies every
 * operator for every device model. The other entry points certify a given list of operator IDs for
 * one model or for two fixed models. All dates and cartridge choices come from two shared static
 * Random instances.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class CertificationSim
    {
         
        public void CreateISTATCert(List<long> oprIDs)
        {
        }
       

        /// <summary>
        /// The count argument does not limit anything here; every operator returned by GetOperators
        /// gets one certification per loaded device model.
        /// </summary>
        public void CreateCertification(int count)
        {
            DataAccessor da = DataAccessor.GetInstance();
            
            // Runs before operators are loaded for certification, so those operators already carry
            // the home locations saved by this step.
            CreateOperatorLocation(da);
            
            List<OperatorDO> ops = GetOperators(da, true);
            List<DeviceModelDO> deviceModels = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).ToList();

            _CreateCertification(ops, deviceModels, da);
        }

        // create base location for operators
        protected static void CreateOperatorLocation(DataAccessor da)
        {
            List<OperatorDO> ops = GetOperators(da, true);
            // The step is skipped once there are at least as many operator-by-location rows as
            // operators, so repeated runs do not reassign locations.
            int count = da.LoadQuery<OperatorByLocationDO>(MergeOption.OverwriteChanges).ToList().Count();
            if (count >= ops.Count())
            {
                return;
            }

            // Only locations whose type is flagged as base are candidates; if none exist, the
            // indexing below throws because ran.Next(0, 0) returns 0.
            List<LocationDO> locations = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.LocationType.IsBase == true).ToList();
            
            foreach (OperatorDO op in ops)
            {
                op.HomeLocation = locations[ran.Next(0, locations.Count())];
            }
            
            List<BaseDO> savedObjs = new List<BaseDO>();
            foreach (BaseDO obj in ops)
            {
                // Every operator is marked Updated so that SaveChanges writes the new
                // HomeLocation.
                obj.SetState(DOState.Updated, true);
                savedObjs.Add(obj);
            }
            da.SaveChanges(savedObjs);
        }

        private DateTime currentTime = DateTime.Now;
        /// <summary>
        /// Two static generators: ran picks dates and locations, and _random picks cartridge
        /// subsets.
        /// </summary>
        private static Random ran = new Random();
        private static Random _random = new Random();
        private static DateTimeOffset ConvertDTT2DTTOffset(DateTime dtt)
        {
            // Marking the value Local makes the conversion use the machine's local UTC offset for
            // that date, e.g. a local 2012-09-05 00:00 keeps its wall-clock time and gains the
            // local offset.
            DateTimeOffset dttoffset = (DateTimeOffset)DateTime.SpecifyKind(dtt, DateTimeKind.Local);
            return dttoffset;
        }
         
        public static void CreateiSTATCerts(List<long> oprIDs)
        {
            DataAccessor da = new DataAccessor();

            List<OperatorDO> ops = new List<OperatorDO>();
             
            IQueryable<DeviceModelDO> deviceModels1 = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges);
            // First throws if no device model is named i-STAT300, and then nothing is saved.
            var deviceModelFilter1 = deviceModels1.Where(c => c.Name == "i-STAT300").First();

            List<BaseDO> savedObjs = new List<BaseDO>();
            CertificationDO certDO;
            foreach (long oID in oprIDs)
            {
                certDO = new CertificationDO();
                certDO.Name = deviceModelFilter1.Name;
                certDO.Description = deviceModelFilter1.Description;
                certDO.UserPKID = oID;
                certDO.RolePKID = 1;
                // The role with ID 1 is queried again for every operator; FirstOrDefault leaves
                // Role null when that row is missing.
                certDO.Role = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).Where(c => c.ID == 1).FirstOrDefault();
                certDO.DeviceModel = deviceModelFilter1;
                
                // Month is 9 or 10 and day is 1 to 24, because Random.Next excludes its upper
                // bound; for example Next(9, 11) returning 10 and Next(1, 25) returning 3 gives 3
                // Oct 2012.
                DateTime startDTT = new DateTime(2012, ran.Next(9, 11), ran.Next(1, 25));
                DateTimeOffset originalDate = ConvertDTT2DTTOffset(startDTT);
                // The expiration month is 1 to 11 and the day is 1 to 24 of 2015, so it always
                // falls after the 2012 start.
                DateTimeOffset expireDate = ConvertDTT2DTTOffset(new DateTime(2015, ran.Next(1, 12), ran.Next(1, 25)));

                certDO.OriginalCertDate = originalDate;
                certDO.StartDate = originalDate;
                certDO.ExpirationDate = expireDate;
                certDO.Lockout = false;
                certDO.GrantedExpirationDate = certDO.ExpirationDate;
                certDO.CertificationByCartridgeTypes = _CreateCertCartridgeTypeSet(deviceModelFilter1, certDO);
               
                
                savedObjs.Add(certDO);

                // The object is already in savedObjs; the state change still happens before
                // SaveChanges is reached.
                certDO.SetState(DOState.Created, true);
 
            }

            da.SaveChanges(savedObjs);
        }

        // certify all users for specific device model
        public static void CreateCerts(string deviceModelName, List<long> oprIDs )
        {
            DataAccessor da = new DataAccessor();

            List<OperatorDO> ops = new List<OperatorDO>();

            IQueryable<DeviceModelDO> deviceModels1 = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges);
            // Same flow as CreateiSTATCerts, but the model is chosen by the caller's name and the
            // expiration year is the year after the current one.
            var deviceModelFilter1 = deviceModels1.Where(c => c.Name == deviceModelName).First();

            List<BaseDO> savedObjs = new List<BaseDO>();
            CertificationDO certDO;
            foreach (long oID in oprIDs)
            {
                certDO = new CertificationDO();
                certDO.Name = deviceModelFilter1.Name;
                certDO.Description = deviceModelFilter1.Description;
                certDO.UserPKID = oID;
                certDO.RolePKID = 1;
                certDO.Role = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).Where(c => c.ID == 1).FirstOrDefault();
                certDO.DeviceModel = deviceModelFilter1;

                DateTime startDTT = new DateTime(2012, ran.Next(9, 11), ran.Next(1, 25));
                DateTimeOffset originalDate = ConvertDTT2DTTOffset(startDTT);
                DateTimeOffset expireDate = ConvertDTT2DTTOffset(new DateTime(DateTime.Now.Year + 1, ran.Next(1, 12), ran.Next(1, 25)));

                certDO.OriginalCertDate = originalDate;
                certDO.StartDate = originalDate;
                certDO.ExpirationDate = expireDate;
                certDO.Lockout = false;
                certDO.GrantedExpirationDate = certDO.ExpirationDate;
                certDO.CertificationByCartridgeTypes = _CreateCertCartridgeTypeSet(deviceModelFilter1, certDO);


                savedObjs.Add(certDO);

                certDO.SetState(DOState.Created, true);

            }

            da.SaveChanges(savedObjs);
         }
        // i-STAT 300 and i-STAT 500 certs
        public static void CreateiSTAT500And300Certs(List<long> oprIDs)
        {
            DataAccessor da = new DataAccessor();

            List<OperatorDO> ops = new List<OperatorDO>();
            IQueryable<RoleDO> roles = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges);
            RoleDO role = roles.Where(c => c.ID == 1).FirstOrDefault();
            // This message reports the number of IDs passed in; no operators are created in this
            // method.
            Console.WriteLine("opr created completed - count {0}", oprIDs.Count);
            IQueryable<DeviceModelDO> deviceModels1 = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges);
            DeviceModelDO deviceModelFilter1 = deviceModels1.Where(c => c.Name == "i-STAT500").First();

            IQueryable<DeviceModelDO> deviceModels2 = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges);
            DeviceModelDO deviceModelFilter2 = deviceModels2.Where(c => c.Name == "i-STAT300").First();

            List<BaseDO> savedObjs = new List<BaseDO>();
            CertificationDO certDO;
            foreach (long oID in oprIDs)
            {
                // create for 300
                certDO = _CreateCertObject(deviceModelFilter2, role);
               
                certDO.UserPKID = oID;
                savedObjs.Add(certDO);
                certDO.SetState(DOState.Created, true);
                
                // create for 500
                certDO = _CreateCertObject(deviceModelFilter1, role);
                certDO.UserPKID = oID;
                savedObjs.Add(certDO);
                certDO.SetState(DOState.Created, true);

                // With two objects per operator, a batch is flushed after every 250 operators,
                // which keeps each SaveChanges call near 500 objects.
                if (savedObjs.Count >= 500)
                {
                    da.SaveChanges(savedObjs);
                    Console.WriteLine("cert saved  count ={0}", savedObjs.Count);
                    savedObjs.Clear();
                }
            }
            
            // Writes the remainder after the last full batch; this list may be empty when the ID
            // count is a multiple of 250.
            da.SaveChanges(savedObjs);
        }

        // create cert  object 
        protected static CertificationDO _CreateCertObject(DeviceModelDO deviceModel, RoleDO role)
        {
            // Builds a certification without UserPKID or cartridge types; callers must set
            // UserPKID themselves, as CreateiSTAT500And300Certs does.
            CertificationDO certDO = new CertificationDO();
            certDO.Name = deviceModel.Name;
            certDO.Description = deviceModel.Description;
            certDO.DeviceModel = deviceModel;
            certDO.Role = role;

            DateTime startDTT = new DateTime(2012, ran.Next(9, 11), ran.Next(1, 25));
            DateTimeOffset originalDate = ConvertDTT2DTTOffset(startDTT);
            // The expiration year is one past the current year, with the same month 1 to 11 and
            // day 1 to 24 ranges as the other methods.
            DateTimeOffset expireDate = ConvertDTT2DTTOffset(new DateTime(DateTime.Now.Year + 1, ran.Next(1, 12), ran.Next(1, 25)));

            certDO.OriginalCertDate = originalDate;
            certDO.StartDate = originalDate;
            certDO.ExpirationDate = expireDate;
            certDO.Lockout = false;
            certDO.GrantedExpirationDate = certDO.ExpirationDate;
             
            return certDO;
        }

        // create certificate 
        protected static void _CreateCertification(List<OperatorDO> ops, List<DeviceModelDO> deviceModels, DataAccessor da)
        {
            List<BaseDO> savedObjs = new List<BaseDO>();
            
            // Creates one certification per operator and device model pair, so 10 operators and 3
            // models give 30 objects in a single SaveChanges.
            foreach (OperatorDO opr in ops) 
            {
            
                foreach (DeviceModelDO model in deviceModels)
                {
                    // create certifications               
                    CertificationDO certDO = new CertificationDO();
                    certDO.Name = model.Name;
                    certDO.Description = model.Description;
                    certDO.Operator = opr;
                    certDO.DeviceModel = model;

                    DateTime startDTT = new DateTime(2012, ran.Next(9, 11), ran.Next(1, 25));
                    DateTimeOffset originalDate = ConvertDTT2DTTOffset(startDTT);
                    DateTimeOffset expireDate = ConvertDTT2DTTOffset(new DateTime(2015, ran.Next(1, 12), ran.Next(1, 25)));

                    certDO.OriginalCertDate = originalDate;
                    certDO.StartDate = originalDate;
                    certDO.ExpirationDate = expireDate;
                    certDO.GrantedExpirationDate = certDO.ExpirationDate;

                    certDO.CertificationByCartridgeTypes = _CreateCertCartridgeTypeSet(model, certDO);
                    // This marks the linked operator active for each pair; only the certification
                    // objects are added to savedObjs.
                    certDO.Operator.Active = "Y";
                    savedObjs.Add(certDO);
                }
            }

            da.SaveChanges(savedObjs);
        }

         // create Certification cartridgeTypes
        private static List<CertificationByCartridgeTypeDO> _CreateCertCartridgeTypeSet(DeviceModelDO model, CertificationDO cert)
        {
            // if no cartridges, null set
            if (model.cartridgeTypes.Count == 0)
            {
                // Returns null rather than an empty list, so the certification's
                // CertificationByCartridgeTypes is set to null when the model has no cartridge
                // types.
                return null;
            }
            //current cartridgeTypes
            List<CartridgeTypeDO> crts = new List<CartridgeTypeDO>();
            // Copied into a list so that cartridge types can be taken by the random index below.
            foreach (CartridgeTypeDO t in model.cartridgeTypes)
            {
                crts.Add(t);
            }

            List<CertificationByCartridgeTypeDO> certCrts = new List<CertificationByCartridgeTypeDO>();
            CertificationByCartridgeTypeDO certCrt;
             
            int count = model.cartridgeTypes.Count;
            
            List<int> indexkeeper = new List<int>();
            int setCount = 1;
            if (count > 1)
            {
                // For two or more types, the number of draws is 1 to count inclusive; a model with
                // one type always makes exactly one draw.
                setCount = _random.Next(1, count + 1);
            }

            for (int i = 0; i < setCount; i++)
            {
                int index = _random.Next(0, count);
                // Repeated indexes are skipped rather than drawn again, so the result holds
                // between 1 and setCount distinct types; for example count 3, setCount 2 and draws
                // 1 then 1 yield a single entry.
                if (!indexkeeper.Contains(index))
                {
                    indexkeeper.Add(index);

                    certCrt = new CertificationByCartridgeTypeDO();
                    // Each link points back to the certification it belongs to and is also
                    // returned for the certification's own collection.
                    certCrt.Certification = cert;
                    certCrt.cartridgeType = crts[index];
                    certCrts.Add(certCrt);
                }
            }
            return certCrts;
            
        }

       
        private static List<OperatorDO> GetOperators(DataAccessor da, bool allOpr)
        {

            IQueryable<RoleByOperatorDO> roleByOpr = da.LoadQuery<RoleByOperatorDO>(MergeOption.OverwriteChanges);
            // First throws when no operator has a role named USER, so that role link must exist
            // before any operator is returned.
            RoleByOperatorDO roleByOprDO = roleByOpr.Where(c => c.Role.Name == "USER").First();
             
            IQueryable<RoleByOperatorDO> roleops = da.LoadQuery<RoleByOperatorDO>(MergeOption.OverwriteChanges);
            IQueryable<OperatorDO> ops = null;
            if (allOpr) 
            {
                ops = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges);
            }
            else
            {

                // certificated ops 
                ops = roleops.Where(c => c.Role.Name == "Operator").Select(c => c.Operator);
            }

            List<OperatorDO> lstOprs = new List<OperatorDO>();
            foreach (OperatorDO opr in ops)
            {
                // Every operator's first name is printed as the query results are copied into the
                // list.
                Console.WriteLine(opr.FirstName);
                lstOprs.Add(opr);
            }
             
            return lstOprs;
        }
    }
}
