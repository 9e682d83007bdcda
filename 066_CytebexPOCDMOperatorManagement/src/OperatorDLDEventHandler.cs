/*
 * Handles operator change events. It writes a CUD code and timestamps onto operator, work-location
 * or certification records. When the affected operator holds a certification whose device model
 * name is not "i-STAT500", it also marks the "iSTATDEOperatorChanged" data-download row for a full
 * operator download. OnOperatorEventChange picks one private save method by EventType. Each save
 * method opens its own DataAccessor, saves, passes that same accessor to
 * UpdateOperatorChangeDLTime and then disposes it.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.NotificationMgr;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorManagement
{
    /// <summary>
    /// Operator事件相应处理程序
    /// </summary>
    public class OperatorDLDEventHandler
    {        
        private static bool _isExecutedFirst;

        public OperatorDLDEventHandler()
        {
            if (!_isExecutedFirst)
            {
                _isExecutedFirst = true;                
            }
        }

        /// <summary>
        /// Operator相关事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void OnOperatorEventChange(object sender, OperatorEventArgs e)
        {
            // Event types not listed here fall through and do nothing.
            switch (e.EventType)
            {
                case OperatorEventChangeType.Facility:
                    SaveWorkFacilityLocCUDCode(e);
                    break;
                case OperatorEventChangeType.Opertor:
                    SaveOperatorCUDCode(e);
                    break;
                case OperatorEventChangeType.OperatorDLTime:
                    // This case only touches the data-download row and changes no operator data.
                    DataAccessor dac = new DataAccessor();
                    UpdateOperatorChangeDLTime(dac);
                    dac.Dispose();
                    break;
                case OperatorEventChangeType.OperatorList:
                    SaveOperatorListCUDCode(e);                    
                    break;
                case OperatorEventChangeType.Certification:
                    // A CertPKID updates that one certification; without one, every certification
                    // of the operator in OpPKID gets the CUD code.
                    if (e.CertPKID != null)
                        SaveCertificateCUDCode(e);
                    else
                        SaveCertCUDByOperator(e);
                    break;                
            }
        }

        /// <summary>
        /// 创建或修改后保存CUD及刷新列表，注意：丢弃了bulk save功能
        /// 同时根据是否为i-EDS卡来更新IncrIndicatorTime和dataDownload表
        /// </summary>
        /// <param name="e"></param>
        private static void SaveOperatorCUDCode(OperatorEventArgs e)
        {
            var da = new DataAccessor();
            // OverwriteChanges reloads the operator from the store over any tracked values; if no
            // ID matches, nothing is saved.
            var op = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == e.OpPKID);
            if (op != null)
            {
                op.CUDCode = e.CUDCode;
                op.IncrIndicatorTime = DateTimeOffset.Now;
                op.UpdateTime = DateTimeOffset.Now;
                da.SaveChanges(op);

                // Counts certifications whatever their CUD code. For example, an operator
                // certified only for "i-STAT500" never triggers the download flag.
                if (op.Certifications.Where(x => x.DeviceModel.Name != "i-STAT500").Count()>0)
                {
                    UpdateOperatorChangeDLTime(da);
                }
            }
            da.Dispose();
        }

        /// <summary>
        /// 创建或修改后保存CUD及刷新列表，注意：丢弃了bulk save功能
        /// 同时根据常见的不为i-EDS卡来更新IncrIndicatorTime和dataDownload表
        /// </summary>
        /// <param name="e"></param>
        private static void SaveOperatorListCUDCode(OperatorEventArgs e)
        {
            var da = new DataAccessor();
            var isUpdateDataDownloadTime = false;
            // Each element of the BaseDO list is cast to OperatorDO, so any other type throws
            // InvalidCastException; null entries are skipped.
            foreach (OperatorDO opdo in e.OpList)
            {
                if (opdo != null)
                {
                    opdo.CUDCode = e.CUDCode;
                    opdo.IncrIndicatorTime = DateTimeOffset.Now;
                    opdo.UpdateTime = DateTimeOffset.Now;
                    da.SaveChanges(opdo);

                    if (opdo.Certifications.Where(x => x.DeviceModel.Name != "i-STAT500").Count() > 0)
                    {
                        isUpdateDataDownloadTime = true;
                    }
                }
            }
            // The download row is updated at most once, however many operators in the list
            // qualify.
            if (isUpdateDataDownloadTime)
            {
                UpdateOperatorChangeDLTime(da);
            }
            da.Dispose();
        }

        /// <summary>
        /// 创建或修改后保存CUD及刷新列表，注意：丢弃了bulk save功能
        /// </summary>
        /// <param name="e"></param> 
        private static void SaveWorkFacilityLocCUDCode(OperatorEventArgs e)
        {
            var da = new DataAccessor();
            var op = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == e.OpPKID);

            if (op != null)
            {
                // When OperatorByLocations is non-null, e.WorkFacilities must be non-null too,
                // since Contains is called on it.
                if (op.OperatorByLocations != null)
                {
                    foreach (var opbyloc in op.OperatorByLocations)
                    {
                        // IDs are compared as strings. With WorkFacilities {"5"} and locations 5
                        // and 7, location 7 is marked Delete and location 5 is reset to None if it
                        // had another code. Listed facilities with no location record are not
                        // added.
                        if (!e.WorkFacilities.Contains(opbyloc.FacilityLocPKID.ToString()))
                        {
                            opbyloc.CUDCode = (short)CUDCode.Delete;
                            opbyloc.UpdateTime = DateTime.Now;
                        }
                        else if (opbyloc.CUDCode != (short)(CUDCode.None))
                        {
                            opbyloc.CUDCode = (short)(CUDCode.None);
                            opbyloc.UpdateTime = DateTime.Now;
                        }
                    }
                    op.UpdateTime = DateTimeOffset.Now;
                    op.IncrIndicatorTime = DateTimeOffset.Now;
                }

                // Saved even when the operator has no location collection, in which case nothing
                // on it changed.
                da.SaveChanges(op);

                // Certifications already marked Delete don't count toward the download flag here.
                if (op.Certifications.Where(x => x.DeviceModel.Name != "i-STAT500" && x.CUDCode != (short)CUDCode.Delete).Count() > 0)
                {
                    UpdateOperatorChangeDLTime(da);
                }
            }
            da.Dispose();
        }

        /// <summary>
        /// 创建或修改后保存CUD及刷新列表，注意：丢弃了bulk save功能
        /// </summary>
        /// <param name="e"></param> 
        private static void SaveCertCUDByOperator(OperatorEventArgs e)
        {
            var da = new DataAccessor();
            var isUpdateDataDownloadTime = false;
            var o = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(x => x.ID == e.OpPKID);
            if (o != null)
            {
                // Every certification gets the same code, including ones already marked Delete;
                // the operator's UpdateTime is left unchanged.
                foreach (var c in o.Certifications)
                {
                    c.CUDCode = e.CUDCode;
                    c.UpdateTime = DateTimeOffset.Now;
                }
                o.IncrIndicatorTime = DateTimeOffset.Now;
                da.SaveChanges(o);

                // This check runs after the new codes are applied and ignores them.
                if (o.Certifications.Where(x => x.DeviceModel.Name != "i-STAT500").Count() > 0)
                {
                    isUpdateDataDownloadTime = true;
                }
            }
            if (isUpdateDataDownloadTime)
               UpdateOperatorChangeDLTime(da);
            da.Dispose();
        }       


        /// <summary>
        /// 创建或修改后保存CUD及刷新列表，注意：丢弃了bulk save功能
        /// CERTIFICATES的 Identifies which operators can run a particular device.
        /// </summary>
        /// <param name="e"></param>
        private static void SaveCertificateCUDCode(OperatorEventArgs e)
        {
            var da = new DataAccessor();
            var c = da.LoadQuery<CertificationDO>(System.Data.Objects.MergeOption.OverwriteChanges).
                FirstOrDefault(x => x.ID == e.CertPKID);

            if (c != null)
            {
                // A certification with no linked operator is neither changed nor saved.
                if (c.Operator != null)
                {
                    c.Operator.IncrIndicatorTime = DateTimeOffset.Now;

                    c.CUDCode = e.CUDCode;
                    c.UpdateTime = DateTimeOffset.Now;                    
                    da.SaveChanges(c);


                    // Runs after c takes its new code. Deleting an operator's only non-"i-STAT500"
                    // certification therefore leaves none to count, and the download row is not
                    // touched.
                    if (c.Operator.Certifications.Where(x => x.DeviceModel.Name != "i-STAT500" && x.CUDCode != (short)CUDCode.Delete).Count() > 0)
                    {
                        UpdateOperatorChangeDLTime(da);
                    }
                }               
            }
            da.Dispose();
        }

        private static void UpdateOperatorChangeDLTime(DataAccessor da)
        {
            var allDataDownLoad = da.LoadQuery<DataDownLoadDO>(System.Data.Objects.MergeOption.OverwriteChanges);
            // Only the first row of this type is used; if several exist, the rest are left as they
            // are.
            var dataDownLoadList = allDataDownLoad.FirstOrDefault(x => x.Type == "iSTATDEOperatorChanged");
            if (dataDownLoadList != null)
            {
                dataDownLoadList.UpdateTime = DateTime.Now;
                // Set to true on every call; nothing here resets it.
                dataDownLoadList.FullOperatorDownload = true;
                // The explicit state tells the accessor to update this existing row rather than
                // insert it.
                dataDownLoadList.SetState(DOState.Modified);
                da.SaveChanges(dataDownLoadList);
            }
            else
            {
                var dataDownLoad = new DataDownLoadDO();                
                dataDownLoad.UpdateTime = DateTime.Now;
                dataDownLoad.Type = "iSTATDEOperatorChanged";
                dataDownLoad.FullOperatorDownload = true;
                // Marked New so the save inserts the row; later calls find it and take the update
                // path.
                dataDownLoad.SetState(DOState.New);
                da.SaveChanges(dataDownLoad);
            }
        }
    }
}
