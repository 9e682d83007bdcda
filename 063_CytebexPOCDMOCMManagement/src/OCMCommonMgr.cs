/*
 * Turns stored attribute values into display text and looks up the default device model's ID.
 * Every GetAttributeDisplayName overload follows one pattern: null input gives an empty string,
 * and the raw value is the starting result. A cartridge-type attribute is then replaced by the
 * cached cartridge key found by panel code. A fluid-options attribute is replaced by the runtime
 * label of the cached control type found by name, through the AppCacheMgr singleton and LabelMgr.
 * The overloads differ in where the name and value come from, and the device model ID is queried
 * afresh on every read.
 */
namespace Cytebex.POC.DM.OCMManagement
{
    #region Namespace Directives

    using System.Data.Objects;
    using System.Linq;

    using Cytebex.POC.Common.DataProvider;
    using Cytebex.POC.DM.AppCacheMgmt;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.TemplateService;
    using Cytebex.POC.Framework;

    #endregion Namespace Directives

    /// <summary>
    /// This class holds all the methods that are common for any of the OCM classes and managers.
    /// </summary>
    public class OCMCommonMgr
    {
        #region Properties

        /// <summary>
        /// Gets the ID of the default device model.
        /// </summary>
        public static long DefaultDeviceModelId
        {
            // Each read opens its own DataAccessor and runs a new query, so nothing is cached
            // between reads. MergeOption.OverwriteChanges makes the loaded entity reflect stored
            // values over any tracked copy. A device model with the default name must exist,
            // because ID is read from the first match with no null check.
            get
            {
                long deviceModelId;
                using (DataAccessor accessor = new DataAccessor())
                {
                    DeviceModelDO deviceModel = accessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges)
                        .Where(n => n.Name == OCMDefaultConfig.DEFAULT_DEVICEMODEL_NAME)
                        .FirstOrDefault();
                    deviceModelId = deviceModel.ID;
                }

                return deviceModelId;
            }

            private set
            {
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A method to retrieve the 
        /// Attribute  Display Name
        /// </summary>
        /// <param name="ccAtt">Attribute value</param>
        /// <returns>Runtime lable value</returns>
        public static string GetAttributeDisplayName(CompetencyCriteriaAttributeDTO ccAtt)
        {
            if (ccAtt == null)
            {
                return string.Empty;
            }

            string displayString = ccAtt.Value;

            // Past the null check, Name must be non-null because Equals is called on it. The two
            // checks are separate if blocks, so a name matching neither keeps the raw Value. For
            // example, a cartridge attribute whose panel code has no cached match yields an empty
            // string rather than the code.
            if (ccAtt.Name.Equals(OCMCriteriaAttribute.CartridgeType))
            {
                var cartridge = AppCacheMgr.GetInstance().GetCachedCartridgeTypeByPanelCode(ccAtt.Value);
                displayString = cartridge != null ? cartridge.Key : string.Empty;
            }

            if (ccAtt.Name.Equals(OCMCriteriaAttribute.FluidOptions))
            {
                var controlData = AppCacheMgr.GetInstance().GetCachedControlTypeByName(ccAtt.Value);
                displayString = controlData != null ? LabelMgr.GetRuntimeLabel(controlData.RSKey) : string.Empty;
            }

            return displayString;
        }

        /// <summary>
        /// A method to call Attribute Display Name.
        /// </summary>
        /// <param name="ccAtt">Competency Criteria Attribute DTO</param>
        /// <param name="itemValue">Attribute Value</param>
        /// <returns>Runtime lable value</returns>
        public static string GetAttributeDisplayName(CompetencyCriteriaAttributeDTO ccAtt, string itemValue)
        {
            if (ccAtt == null)
            {
                return string.Empty;
            }

            // The shown value comes from itemValue rather than ccAtt.Value, so a caller can render
            // any value under this attribute's name.
            string displayString = itemValue;

            if (ccAtt.Name.Equals(OCMCriteriaAttribute.CartridgeType))
            {
                CachedCartridgeTypeDTO cartridge = AppCacheMgr.GetInstance().GetCachedCartridgeTypeByPanelCode(itemValue);
                displayString = cartridge != null ? cartridge.Key : string.Empty;
            }

            if (ccAtt.Name.Equals(OCMCriteriaAttribute.FluidOptions))
            {
                CachedControlTypeDTO controlData = AppCacheMgr.GetInstance().GetCachedControlTypeByName(itemValue);
                string ctrlKey = controlData != null ? controlData.RSKey : string.Empty;
                // When no control type matches, this overload still calls GetRuntimeLabel with an
                // empty key instead of returning an empty string directly. The result is whatever
                // LabelMgr returns for that key.
                displayString = LabelMgr.GetRuntimeLabel(ctrlKey);
            }

            return displayString;
        }

        /// <summary>
        /// A method to get the Attribute Display Name
        /// </summary>
        /// <param name="ccAtt">OCMOperatorEventContentDO value</param>
        /// <returns>Attribute Display Name value for OCMOperatorEventContentDO</returns>
        public static string GetAttributeDisplayName(OCMOperatorEventContentDO ccAtt)
        {
            if (ccAtt == null)
            {
                return string.Empty;
            }

            string displayString = ccAtt.Value;

            // The same mapping as the single-argument DTO overload, applied to an operator event
            // content record's own Name and Value.
            if (ccAtt.Name.Equals(OCMCriteriaAttribute.CartridgeType))
            {
                var cartridge = AppCacheMgr.GetInstance().GetCachedCartridgeTypeByPanelCode(ccAtt.Value);
                displayString = cartridge != null ? cartridge.Key : string.Empty;
            }

            if (ccAtt.Name.Equals(OCMCriteriaAttribute.FluidOptions))
            {
                var controlData = AppCacheMgr.GetInstance().GetCachedControlTypeByName(ccAtt.Value);
                displayString = controlData != null ? LabelMgr.GetRuntimeLabel(controlData.RSKey) : string.Empty;
            }

            return displayString;
        }

        /// <summary>
        /// Gets the Attribute Display Name.
        /// </summary>
        /// <param name="ccAtt">OCM sub categorie value</param>
        /// <returns>Attribute Display Name for OCM</returns>
        public static string GetAttributeDisplayName(OCMCriteriaAttributeValueDO ccAtt)
        {
            if (ccAtt == null)
            {
                return string.Empty;
            }

            string displayString = ccAtt.Value;

            // The attribute name is read through the related OCMCriteriaSubCatAttribute, which
            // must be loaded and non-null here. The value that is looked up is the record's own
            // Value.
            if (ccAtt.OCMCriteriaSubCatAttribute.Name.Equals(OCMCriteriaAttribute.CartridgeType))
            {
                var cartridge = AppCacheMgr.GetInstance().GetCachedCartridgeTypeByPanelCode(ccAtt.Value);
                displayString = cartridge != null ? cartridge.Key : string.Empty;
            }

            if (ccAtt.OCMCriteriaSubCatAttribute.Name.Equals(OCMCriteriaAttribute.FluidOptions))
            {
                var controlData = AppCacheMgr.GetInstance().GetCachedControlTypeByName(ccAtt.Value);
                displayString = controlData != null ? LabelMgr.GetRuntimeLabel(controlData.RSKey) : string.Empty;
            }

            return displayString;
        }

        #endregion Methods
    }
}
