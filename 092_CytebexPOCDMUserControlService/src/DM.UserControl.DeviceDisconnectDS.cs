/*
 * Loads disconnected-device alerts for display: either every managed and unmanaged disconnected
 * device, or the single device whose ID follows a dash in the requested index. Each device is kept
 * in a list alongside a matching header entry. The constructor chooses which load to run, then
 * turns the requested index into the current page, clamped to the last device. GetDevice returns
 * the device at that page, and device comments are read and written through a new data accessor on
 * each call.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DeviceManagement;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.UserControlService
{
    public class DeviceDisconnectDS
    {
        #region Fields

        /// <summary>
        /// Holds the index as kept by the constructor: the passed string, or "0" after a
        /// dash-prefixed device request.
        /// </summary>
        private string _requestedIndex = "0";
        private int _curCategoryPage;
        /// <summary>
        /// Devices and header entries are added together, so the header whose Key is "n" names the
        /// device at list index n.
        /// </summary>
        private List<DeviceDO> _alertDeviceList = new List<DeviceDO>();
        private List<KeyValueInfoDTO> _alertHeaderList = new List<KeyValueInfoDTO>();

        #endregion

        #region Ctor

        public DeviceDisconnectDS(string requestedIndex = null)
        {
            // support multiple record retrieval via the index "id"
            int pos = requestedIndex == null ? -1 : requestedIndex.IndexOf("-");

            if (pos != -1) // retrieve for a specific device, -42 should find only that device
            {
                // Everything after the first dash is the device ID; for "-42" pos is 0 and id is
                // "42".
                string id = requestedIndex.Substring(pos + 1);
                _LoadSingleDevice(id);
                // The single-device list is read from page 0, so the index is reset; otherwise the
                // dash text would be parsed below as -42.
                requestedIndex = "0";
            }
            else // retrieve all devices in index order, 42 finding the 42th device in the array
            {
                _LoadAllAlerts();
            }

            _requestedIndex = requestedIndex;
            // Convert.ToInt32 returns 0 for a null string, so constructing with no index gives
            // page 0.
            var maxpage = Convert.ToInt32(_requestedIndex);

            // for a given operator, if the requested index is greater than the count, set it to < greatest valid index
            if (_alertDeviceList.Count() > 0 && maxpage >= _alertDeviceList.Count())
            {
                // Example: with 3 devices and index "7", maxpage becomes 2; an empty list leaves
                // the requested value unchanged.
                maxpage = _alertDeviceList.Count() - 1;
            }

            // This overwrites the 0 that both load methods set.
            _curCategoryPage = maxpage;
        }

        #endregion

        #region Public Methods

        public int CurrentCategoryPage
        {
            get { return _curCategoryPage; }
        }

        public int AlertCount
        {
            get { return _alertDeviceList.Count; }
        }

        public List<KeyValueInfoDTO> GetAlertHeaderList()
        {
            return _alertHeaderList;
        }

        #endregion

        #region Private Methods

        // short and fast test - returns false if null (as in, old operators) or out of range
        private bool _IsValidIndex(int index)
        {
            var ret = false;

            if (_alertDeviceList != null)
            {
                // Accepts 0 through Count - 1; on an empty list no index is valid.
                ret = (index >= 0 && index <= (_alertDeviceList.Count() - 1));
            }

            return ret;
        }

        // short and fast test - returns false if null (as in, old operators) or out of range
        private bool _IsValidIndex(string indexString)
        {
            var ret = false;

            if (!string.IsNullOrEmpty(indexString))
            {
                // A non-numeric string makes Convert.ToInt32 throw FormatException instead of
                // returning false.
                var index = Convert.ToInt32(indexString);
                ret = _IsValidIndex(index);
            }

            return ret;
        }

        #endregion

        #region Public Members

        public DeviceDO GetDevice()
        {
            // Indexes the list directly with the page set in the constructor, without a range
            // check.
            return _alertDeviceList[_curCategoryPage];
        }

        public List<DeviceCommentDO> GetDeviceComments(DeviceDO device)
        {
            return _GetDeviceComments(device);
        }

        public void SaveDeviceComment(DeviceDO device, string newComment)
        {
            _SaveDeviceComment(device, newComment);
        }

        #endregion

        #region Load Methods

        private void _LoadAllAlerts()
        {
            List<DeviceDO> alertResults = null;

            // Resets paging and the device list before the two queries refill it.
            _curCategoryPage = 0;
            _alertDeviceList.Clear();

            var mgr = new DeviceManager();

            // 1. get all managed disconnected devices (DB query via DeviceMgr)
            alertResults = mgr.GetAlertCountManagedDisconnected();

            foreach (var device in alertResults)
            {
                _AddDeviceList(device);
            }

            // 2. get all unmanaged disconnected devices (DB query via DeviceMgr)
            alertResults = mgr.GetAlertCountUnManagedDisconnected();

            // Unmanaged devices are appended after the managed ones, so their indices and header
            // keys continue from the managed count.
            foreach (var device in alertResults)
            {
                _AddDeviceList(device);
            }
        }

        private List<DeviceDO> _LoadSingleDevice(string searchID)
        {
            _curCategoryPage = 0;
            _alertDeviceList.Clear();

            var accessor = new DataAccessor();
            {
                var searchIDValue = Convert.ToInt32(searchID);
                // OverwriteChanges makes values read from the database replace cached copies of
                // the same entities; the filter keeps only devices whose ID equals the parsed
                // value.
                var devices = accessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == searchIDValue);

                foreach (var device in devices)
                {
                    _AddDeviceList(device);
                }

                // Returns the instance list itself, not a new list.
                return _alertDeviceList;
            }
        }

        private void _Sumulate(DeviceDO device)
        {
            _SaveDeviceComment(device, "Sumulated Data");
        }

        private void _AddDeviceList(DeviceDO device)
        {
            _alertDeviceList.Add(device);

            string valueStr = "Device Name: " + device.Name;
            // Key is the device's zero-based position, read after the Add; the first device gets
            // "0".
            _alertHeaderList.Add(new KeyValueInfoDTO { Key = (_alertDeviceList.Count - 1).ToString(), Value = valueStr });
        }

        private List<DeviceCommentDO> _GetDeviceComments(DeviceDO device)
        {
            using (var accessor = new DataAccessor())
            {
                var comments = accessor.Load(new DeviceCommentDO());
                // Comments are materialized with ToList before the accessor is disposed, then
                // sorted by CreateTime, oldest first.
                return comments.Where(c => c.Device.ID == device.ID).ToList().OrderBy(d => d.CreateTime).ToList();
            }
        }

        private void _SaveDeviceComment(DeviceDO device, string newComment)
        {
            using (var accessor = new DataAccessor())
            {
                DeviceCommentDO comment = new DeviceCommentDO
                {
                    Device = device,
                    UserComment = newComment,
                    LoginName = "Mr. NeedsLoginName"
                };

                // The new comment is given the New state before SaveChanges is called on it.
                comment.SetState(DOState.New, true);

                accessor.SaveChanges(comment);
            }
        }

        #endregion
    }
}
