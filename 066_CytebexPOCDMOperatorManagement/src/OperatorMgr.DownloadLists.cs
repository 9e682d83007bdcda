/*
 * Builds operator certification lists for download to devices and keeps a per-device download
 * timestamp. A caller can read the last download time, use it to ask LoadData4POCT1 for
 * certifications created since then, and stamp a new time with UpdateDownloadTime.
 * LoadOperatorCertifcation4DE runs a search for one device model and, when a global-list setting
 * is on, copies the results once per facility. TruncateOprName keeps operator display names within
 * 40 characters. The methods that query open their own data accessor and release it before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.DM.OperatorManagement
{
	public partial class OperatorMgr : IOperatorMgr
	{
		public BaseISMessageDO LoadData4POCT1(DateTime dateFile, string deviceModel)
		{
			// A null model falls back to "Bulldog", so the model filter below never compares
			// against null.
			if (deviceModel == null)
			{
				deviceModel = "Bulldog";
			}

			using (var da = DataAccessor.GetInstance())
			{
				// Creation time must be strictly later than dateFile, and the operator's Active
				// flag must be "Y" in either case. The query runs when the foreach enumerates it,
				// while the accessor is still open.
				var certifications =
					da.LoadQuery<CertificationDO>().Where(
						c =>
							c.CreateTime > dateFile && c.Operator.Active.ToUpper() == "Y" && c.DeviceModel.Name == deviceModel);

				var message = new OperatorsDMLDO { UpdateList = new List<OperatorUpdateDMLDO>() };

				// All operators go into a single update entry with the incremental (Insert) action, so an empty
				// result still holds one entry with an empty list.
				var operatorUpdates = new OperatorUpdateDMLDO { OperatorList = new List<OperatorDMLDO>(), UpdateAction = ListUpdateAction.Insert };

				message.UpdateList.Add(operatorUpdates);

				foreach (var c in certifications)
				{
					// Both certification dates must be set, because .Value on an empty nullable
					// date throws InvalidOperationException. Method carries the device model name.
					var opDml = new OperatorDMLDO
					{
						OperatorId = c.Operator.Code,
						FirstName = c.Operator.FirstName,
						MiddleName = c.Operator.MiddleName,
						LastName = c.Operator.LastName,
						Password = c.Operator.Password,
						Method = c.DeviceModel.Name,
						ActiveDate = c.StartDate.Value.DateTime,
						ExpirationDate = c.ExpirationDate.Value.DateTime
					};
					operatorUpdates.OperatorList.Add(opDml);
				}

				return message;
			}
		}

		public DateTime GetLastDownloadTime(string deviceSerialNo)
		{
			using (var da = DataAccessor.GetInstance())
			{
				var list =
					da.LoadQuery<DataDownLoadDO>()
						.Where(
							c =>
							c.Device.SerialID == deviceSerialNo &&
							c.Type == OperatorConstant.OPERATOR_DONWLOAD_TYPE);

				// No ordering is applied, so if several rows match, any one of them may be
				// returned.
				var rec = list.FirstOrDefault();

				if (rec == null)
				{
					// With no stored record, the time falls back to ten years before now. Used as
					// dateFile, it picks up certifications from the last ten years.
					var r = DateTime.Now.AddYears(-10);
					return r;
				}

				return rec.UpdateTime.Value;
			}
		}

		public void UpdateDownloadTime(string deviceSerialNo)
		{
			using (var da = DataAccessor.GetInstance())
			{
				var list =
					da.LoadQuery<DataDownLoadDO>()
						.Where(
							c =>
							c.Device.SerialID == deviceSerialNo &&
							c.Type == OperatorConstant.OPERATOR_DONWLOAD_TYPE);

				var rec = list.FirstOrDefault();

				if (rec == null)
				{
					// First throws when no device has this serial, so a timestamp row is only
					// created for a known device.
					var deviceRecord = da.LoadQuery<DeviceDO>().Where(c => c.SerialID == deviceSerialNo).First();
					rec = new DataDownLoadDO
						  {
							  Device = deviceRecord,
							  Type = OperatorConstant.OPERATOR_DONWLOAD_TYPE,
							  UpdateTime = DateTime.Now
						  };
					// Marking the record New makes SaveChanges insert it. The Modified state below
					// makes it update an existing row instead.
					rec.SetState(DOState.New, true);
					da.SaveChanges(rec);
					return;
				}

				rec.UpdateTime = DateTime.Now;
				rec.SetState(DOState.Modified, true);
				da.SaveChanges(rec);
			}
		}

		public List<OperatorCertificate> LoadOperatorCertifcation4DE()
		{
			using (var da = new DataAccessor())
			{
				bool isGlobalOperatorList = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("SupportGlobalOperatorList");

				// The model name is fixed, and the default facility PKID of 0 means no facility
				// filter is applied.
				var fullList = _LoadFullOperatorList("i-STAT300");
				if (!isGlobalOperatorList)
					return fullList;

				// Every Facility-type location except the one named "Unassigned" receives its own
				// copy of the list.
				var facilityList = da.LoadQuery<LocationDO>().Where(c => c.LocationType.Name == "Facility" && c.Name != "Unassigned").ToList();                
				fullList = _LoadGlobalFullOperatorList(fullList, facilityList);

				return fullList;
			}
		}

		/// <summary>
		/// Produces facilities × operators entries: each operator is copied once per facility, with
		/// Institution set to that facility's name. For example, 3 facilities and 50 operators give
		/// 150 entries, and an empty facility list gives an empty result.
		/// </summary>
		protected static List<OperatorCertificate> _LoadGlobalFullOperatorList(List<OperatorCertificate> distinctOprList, List<LocationDO> facilityList)
		{
			List<OperatorCertificate> globalList = new List<OperatorCertificate>();
		    foreach (LocationDO locDO in facilityList)
		    {
                string insName = locDO.Name;
                foreach (var opEl in distinctOprList)
		        {
					OperatorCertificate oc = new OperatorCertificate() 
							{
                                OperatorName = opEl.OperatorName,
                                OperatorID = opEl.OperatorID,
                                Institution = insName,
                                Dept = opEl.Dept,
                                CertStart = opEl.CertStart,
                                CertEnd = opEl.CertEnd,
                                MethodID = opEl.MethodID

							};
                    globalList.Add(oc);
		        }
		    }

            return globalList;
		}

		protected static List<OperatorCertificate> _LoadFullOperatorList(string deviceModelName, long facLocationPKID = 0)
		{
			_Init();

			using (var da = new DataAccessor())
			{
				List<OperatorCertificate> result = new List<OperatorCertificate>();

				var instrCertFilter = new OperatorCert4InstrFilterDef();

				var deviceModelPKIDFilter = instrCertFilter.DeviceModelPKID;
				deviceModelPKIDFilter.ItemValues = _DeviceModelName2PKID[deviceModelName].ToString();

				var facLocLocpkIdFilter = instrCertFilter.FacilityLocPKID;
				// A PKID of 0 still becomes the text "0", but the filter is only added to the
				// request when the PKID is nonzero.
				facLocLocpkIdFilter.ItemValues = "" + facLocationPKID;

				var request = new DataRequest<OperatorCert4InstrDDO>();
				// Each filter goes in as its own list inside FilterList.
				request.FilterList.Add(new List<BaseDO> { deviceModelPKIDFilter });
				if (facLocationPKID != 0)
				{
					request.FilterList.Add(new List<BaseDO> { facLocLocpkIdFilter });
				}

				List<OperatorCert4InstrDDO> table = da.Search<OperatorCert4InstrDDO>(request);

				foreach (var row in table)
				{
					// MethodID is left unset here, while the per-facility copies carry over
					// whatever value it holds.
					result.Add(new OperatorCertificate
					{
						Dept = row.Dept,
						Institution = row.Institution,
						OperatorID = row.OperatorID,
						OperatorName = TruncateOprName(row.FirstName, row.MiddleInitial, row.LastName, row.FullName),
						CertStart = row.StartDate,
						CertEnd = row.EndDate
					});
				}

				return result;
			}
		}

	    /// <summary>
	    /// Returns fullName if it has at most 40 characters. Otherwise it rebuilds the name from
	    /// its parts, shortening the first name to make room for the last name.
	    /// </summary>
	    public static string TruncateOprName(string firstName, string middleInitial, string lastName, string fullName)
	    {
	        string oprName = String.Empty;
            if (fullName.Length <= 40)
            {
                return (fullName);
            }
            if (lastName.Length > 40)
            {
                return lastName.Substring(0, 40);
            }
            if (middleInitial != "")
            {
                // The 3 reserves two spaces and a one-character initial. For example, a
                // 30-character last name leaves 7, so "Alexandria" becomes "Alexand", and the
                // result is 7+1+1+1+30 = 40 characters.
                int firstLen = 40 - lastName.Length - 3;
                if (firstLen < 0)
                    firstLen = 0;
                if (firstName.Length > firstLen)
                {
                    oprName = firstName.Substring(0, firstLen) + " " + middleInitial + " " + lastName;
                }
                else
                {
                    oprName = firstName + " " + middleInitial + " " + lastName;
                }
            }
            else
            {
                // Without an initial, only one separating space is reserved.
                int firstLen = 40 - lastName.Length - 1;
                if (firstLen < 0)
                    firstLen = 0;
                if (firstName.Length > firstLen)
                {
                    oprName = firstName.Substring(0, firstLen) + " " + lastName;
                }
                else
                {
                    oprName = firstName + " " + lastName;
                }
            }
            // An initial longer than one character can still push the result past 40. In that case
            // the last 40 characters are kept, so the text is cut from the front.
            if (oprName.Length > 40)
            {
                oprName = oprName.Substring(oprName.Length - 40, 40);
            }

	        return oprName;	        
	    }

		public List<OperatorCertificate> LoadOperatorCertificates(string deviceModelName)
		{
			var result = new List<OperatorCertificate>();
			var da = DataAccessor.GetInstance();

			var lcFacilityAssociation = da.LoadQuery<LocationTypeDO>().FirstOrDefault(c => c.Name == "Facility");

            // A certification qualifies if its model matches, its granted expiration is now or
            // later, it isn't locked out, and its operator is active.
            var certations =
                da.LoadQuery<CertificationDO>().Where(
                    c => c.DeviceModel.Name == deviceModelName 
                    && c.GrantedExpirationDate >= DateTime.Now
                    && c.Lockout == false
                    && c.Operator.Active.ToUpper() == "Y");


		    foreach (var c in certations)
		    {
                var oprCert = CreateOperatorCertificate(c);

                var homeLoc = c.Operator.HomeLocation;
                string dept = "";
                string institution = "";
                // With no home location, Dept and Institution stay empty. Otherwise, Dept is the
                // home location's name and Institution is its parent location's name.
                if (homeLoc != null)
                {
                    dept = homeLoc.Name;
                    institution = homeLoc.LocationParent.Name;
                }
                
                oprCert.Institution = institution;
                oprCert.Dept = dept;

                result.Add(oprCert);                
                }

			da.Dispose();

			return result;
		}
	}
}
