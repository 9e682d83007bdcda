/*
 * Lists information systems whose connectivity configurations count as disconnected alerts, taking
 * every configuration from the connectivity manager except those named Bulldog or POCT1Device. The
 * constructor loads the list, and LoadAllAlerts can rebuild it later. Each entry gets a header
 * whose Key is its list position, which GetConnectivity accepts back as a string index. The
 * reported connection status is always Disconnected.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ConnectivityManagement;
using System.Linq;

namespace Cytebex.POC.DM.UserControlService
{
    public class ISDisconnectDS
    {
        #region Fields

        /// <summary>
        /// The two lists grow in step, so the header whose Key is "n" names the configuration at
        /// index n.
        /// </summary>
        private List<ConnectivityConfigDO> _alertList = new List<ConnectivityConfigDO>();
        private List<KeyValueInfoDTO> _alertHeaderList = new List<KeyValueInfoDTO>();
        /// <summary>
        /// Never assigned in this class, so it stays 0.
        /// </summary>
        private int _curCategoryPage;

        #endregion

        #region Ctor

        public ISDisconnectDS()
        {
            try
            {
                _LoadAllAlerts();
            }
            catch (ConnectivityException)
            {
                throw;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This always returns 0, so GetCurrentConnectivity always returns null.
        /// </summary>
        public int AlertCount
        {
            get { return 0; }
        }

        public List<KeyValueInfoDTO> GetAlertHeaderList()
        {
            return _alertHeaderList;
        }

        public List<ConnectivityConfigDO> LoadAllAlerts()
        {
            return _LoadAllAlerts();
        }

        public ConnectivityConfigDO GetCurrentConnectivity()
        {
            ConnectivityConfigDO configDO = null;
            if (AlertCount > 0)
                configDO = _alertList[_curCategoryPage];

            return configDO;
        }

        public ConnectivityConfigDO GetConnectivity(string indexName)
        {
            // The index string is parsed and used without a range check; a header Key such as "2"
            // returns the third configuration.
            int index = Convert.ToInt32(indexName);
            ConnectivityConfigDO configDO = _alertList[index];
            return configDO;
        }

        public ConnectionStatus GetConnectionStatus()
        {
            // Returns Disconnected regardless of any configuration.
            return ConnectionStatus.Disconnected;
        }

        public string LocationName()
        {
            return _LocationName();
        }

        #endregion

        #region Load Methods

        /// <summary>
        /// Each call rebuilds the same lists, replacing entries from earlier calls. The returned
        /// list is the instance field itself.
        /// </summary>
        private List<ConnectivityConfigDO> _LoadAllAlerts()
        {
            _alertList.Clear();
            _alertHeaderList.Clear();
            List<ConnectivityConfigDO> configurations = ConnectivityConfigMgr.ConnectivityConfigList;

            foreach (var infoSys in configurations)
            {

                if (_CheckSystemInformationStatus(infoSys))
                {
                    _AddList(infoSys);
                }

            }

            return _alertList;
        }

        /// <summary>
        /// Only the name decides whether a system is listed; Enabled on the shared configuration
        /// object is left as it is.
        /// </summary>
        private bool _CheckSystemInformationStatus(ConnectivityConfigDO configDO)
        {
            bool blnEnabled = false;

            //Exclude Bulldog and POCT1 from the list as they are not disconnected
            if ((configDO.Name == "Bulldog") || (configDO.Name == "POCT1Device"))
            {
                blnEnabled = false;
            }
            else
            {
                blnEnabled = true;
            }
            return blnEnabled;
        }

        private void _AddList(ConnectivityConfigDO infoSys)
        {
            _alertList.Add(infoSys);

            string valueStr = "Information System:  " + infoSys.Name;
            // Key is read after the Add, so the first listed system gets "0" even when earlier
            // configurations were skipped by the name filter.
            _alertHeaderList.Add(new KeyValueInfoDTO { Key = (_alertList.Count - 1).ToString(), Value = valueStr });
        }

        private string _LocationName()
        {
            // The location name is a fixed string, not read from any configuration.
            return "Lakeview Medical Center";
        }

        private static ConnectionStatus _getConnectionStatus(byte? connected)
        {
            // startup condition is checking connection
            if (connected == null)
            {
                return ConnectionStatus.Checking;
            }

            // Only the value 1 counts as connected; 0 and every other non-null value fall through
            // to Disconnected.
            if (connected == 1)
            {
                return ConnectionStatus.Connected;
            }

            return ConnectionStatus.Disconnected;
        }

        #endregion

    }
}
