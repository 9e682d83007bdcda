namespace Cytebex.POC.Common.Resources.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to The specified serial number does not conform with the national specification. The first character of the serial number must be an A..
        /// </summary>
        public static string LN_IDOL_BEERR_TS_SERVICEID_SCAN_BARCODE {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_SCAN_BARCODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A magnetic switch laser position calibration has failed, abnormal fitting. Please re-initialize the device, if the problem occurs repeatedly, check to see if the device is not properly installed or the magnetic switch on the hardware is damaged..
        /// </summary>
        public static string LN_IDOL_BEERR_TS_SERVICEID_SELF_ADJUSTMENT {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_SELF_ADJUSTMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staining process has failed. Re-initialize the analyzer. If the error occurs repeatedly, check if the subsystem has a permanent error..
        /// </summary>
        public static string LN_IDOL_BEERR_TS_SERVICEID_STAINING_PROCESS {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_STAINING_PROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Testing initialization sequence is not working properly..
        /// </summary>
        public static string LN_IDOL_BEERR_TS_SERVICEID_TESTING_INITIALIZATION {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_TESTING_INITIALIZATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of Cytebex IDOL Analyzer is changed..
        /// </summary>
        public static string LN_IDOL_BEEVENT_TS_ANALYZER_STATUS_CHANGED {
            get {
                return ResourceManager.GetString("LN_IDOL_BEEVENT_TS_ANALYZER_STATUS_CHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Initialization has failed..
        /// </summary>
        public static string LN_IDOL_BEEVENT_TS_DEVICE_INITIALIZATION_FAILED {
            get {
                return ResourceManager.GetString("LN_IDOL_BEEVENT_TS_DEVICE_INITIALIZATION_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HW initialization has failed..
        /// </summary>
        public static string LN_IDOL_BEEVENT_TS_HW_INITIALIZATION_FAILED {
            get {
                return ResourceManager.GetString("LN_IDOL_BEEVENT_TS_HW_INITIALIZATION_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of Cytebex Verify Analyzer is changed..
        /// </summary>
        public static string LN_IDOL_BEEVENT_VT_ANALYZER_STATUS_CHANGED {
            get {
                return ResourceManager.GetString("LN_IDOL_BEEVENT_VT_ANALYZER_STATUS_CHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Initialization is completed..
        /// </summary>
        public static string LN_IDOL_BEEVENT_VT_DEVICE_INITIALIZATION_COMPLETED {
            get {
                return ResourceManager.GetString("LN_IDOL_BEEVENT_VT_DEVICE_INITIALIZATION_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Initialization is failed..
        /// </summary>
        public static string LN_IDOL_BEEVENT_VT_DEVICE_INITIALIZATION_FAILED {
            get {
                return ResourceManager.GetString("LN_IDOL_BEEVENT_VT_DEVICE_INITIALIZATION_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Initialization is started..
        /// </summary>
        public static string LN_IDOL_BEEVENT_VT_DEVICE_INITIALIZATION_STARTED {
            get {
                return ResourceManager.GetString("LN_IDOL_BEEVENT_VT_DEVICE_INITIALIZATION_STARTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device usage updated.
        ///This service is used when the current status information is requested in preparation for an event followed by the occurrence of an event such as using a consumable item.
        /// </summary>
        public static string LN_IDOL_BEEVENT_VT_DEVICE_USAGE_UPDATED {
            get {
                return ResourceManager.GetString("LN_IDOL_BEEVENT_VT_DEVICE_USAGE_UPDATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hardware Control is completed..
        /// </summary>
        public static string LN_IDOL_BEEVENT_VT_HW_INITIALIZATION_COMPLETED {
            get {
                return ResourceManager.GetString("LN_IDOL_BEEVENT_VT_HW_INITIALIZATION_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hardware Control is failed..
        /// </summary>
        public static string LN_IDOL_BEEVENT_VT_HW_INITIALIZATION_FAILED {
            get {
                return ResourceManager.GetString("LN_IDOL_BEEVENT_VT_HW_INITIALIZATION_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified attribute value is read-only..
        /// </summary>
        public static string LNEX_10001 {
            get {
                return ResourceManager.GetString("LNEX_10001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The test has been aborted..
        /// </summary>
        public static string LNEX_10201 {
            get {
                return ResourceManager.GetString("LNEX_10201", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The barcode value does not match the Analyzer test..
        /// </summary>
        public static string LNEX_10202 {
            get {
                return ResourceManager.GetString("LNEX_10202", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified assay type or its subtypes is not valid..
        /// </summary>
        public static string LNEX_10203 {
            get {
                return ResourceManager.GetString("LNEX_10203", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error has occurred..
        /// </summary>
        public static string LNEX_10204 {
            get {
                return ResourceManager.GetString("LNEX_10204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Command execution succeeded, but the return value could not be set..
        /// </summary>
        public static string LNEX_10205 {
            get {
                return ResourceManager.GetString("LNEX_10205", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error has occurred..
        /// </summary>
        public static string LNEX_10206 {
            get {
                return ResourceManager.GetString("LNEX_10206", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified not assigned or is assigned to a currently active session..
        /// </summary>
        public static string LNEX_10207 {
            get {
                return ResourceManager.GetString("LNEX_10207", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error has occurred..
        /// </summary>
        public static string LNEX_10208 {
            get {
                return ResourceManager.GetString("LNEX_10208", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified serial number does not conform with the national specification. The first character of the serial number must be an A..
        /// </summary>
        public static string LNEX_10209 {
            get {
                return ResourceManager.GetString("LNEX_10209", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified dwell time was not specified as a multiple of 100..
        /// </summary>
        public static string LNEX_10210 {
            get {
                return ResourceManager.GetString("LNEX_10210", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The test has timed out..
        /// </summary>
        public static string LNEX_10211 {
            get {
                return ResourceManager.GetString("LNEX_10211", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error has occurred..
        /// </summary>
        public static string LNEX_10212 {
            get {
                return ResourceManager.GetString("LNEX_10212", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified parameter #1 value is invalid..
        /// </summary>
        public static string LNEX_10213 {
            get {
                return ResourceManager.GetString("LNEX_10213", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error has occurred..
        /// </summary>
        public static string LNEX_10214 {
            get {
                return ResourceManager.GetString("LNEX_10214", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The session has already expired..
        /// </summary>
        public static string LNEX_10215 {
            get {
                return ResourceManager.GetString("LNEX_10215", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified parameter #1 value is invalid..
        /// </summary>
        public static string LNEX_10216 {
            get {
                return ResourceManager.GetString("LNEX_10216", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The command cannot be completed. See the exception details for more information..
        /// </summary>
        public static string LNEX_10217 {
            get {
                return ResourceManager.GetString("LNEX_10217", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The test has been aborted..
        /// </summary>
        public static string LNEX_10218 {
            get {
                return ResourceManager.GetString("LNEX_10218", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The operation was abandoned because of an unexpected error or because the operation timed out..
        /// </summary>
        public static string LNEX_10219 {
            get {
                return ResourceManager.GetString("LNEX_10219", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified primary or secondary is unserviceable..
        /// </summary>
        public static string LNEX_26183 {
            get {
                return ResourceManager.GetString("LNEX_26183", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified designator is not properly formatted. Cartridge Type on the cartridge label must match the value in Analyzer's assay information..
        /// </summary>
        public static string LNEX_26184 {
            get {
                return ResourceManager.GetString("LNEX_26184", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The cartridge has expired..
        /// </summary>
        public static string LNEX_26186 {
            get {
                return ResourceManager.GetString("LNEX_26186", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The PC has received a message from the Analyzer that is not recognized..
        /// </summary>
        public static string LNEX_26187 {
            get {
                return ResourceManager.GetString("LNEX_26187", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A temporary error has occurred during the sample processing. Repeat the test..
        /// </summary>
        public static string LNEX_26188 {
            get {
                return ResourceManager.GetString("LNEX_26188", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A temporary inconsistency has been detected between the Analyzer and the PC, or between the predetermined test limits and the assay information. The test will resume shortly. If the problem persists, turn the Analyzer off/on and retry the test..
        /// </summary>
        public static string LNEX_26189 {
            get {
                return ResourceManager.GetString("LNEX_26189", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Laser Controller board has a management error..
        /// </summary>
        public static string LNEX_26190 {
            get {
                return ResourceManager.GetString("LNEX_26190", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A non testing error has occurred..
        /// </summary>
        public static string LNEX_26191 {
            get {
                return ResourceManager.GetString("LNEX_26191", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The PC has lost communication with the Analyzer..
        /// </summary>
        public static string LNEX_26192 {
            get {
                return ResourceManager.GetString("LNEX_26192", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Analyzer cannot be initialized because it is not in a ready state..
        /// </summary>
        public static string LNEX_26196 {
            get {
                return ResourceManager.GetString("LNEX_26196", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A temporary error has occurred advancing the cartridge tray..
        /// </summary>
        public static string LNEX_26199 {
            get {
                return ResourceManager.GetString("LNEX_26199", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Reader probe is out of position. Check for dislodged or missing dummy cartridge left from initialization..
        /// </summary>
        public static string LNEX_26205 {
            get {
                return ResourceManager.GetString("LNEX_26205", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample processing is not starting due to temporary Fuse unavailability. Open and close the Cartridge Drawer to start an enough number of Fuses..
        /// </summary>
        public static string LNEX_26206 {
            get {
                return ResourceManager.GetString("LNEX_26206", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A hardware error has occurred subsystems. Check the device status to re-initialize devices, or reboot the whole system..
        /// </summary>
        public static string LNEX_26207 {
            get {
                return ResourceManager.GetString("LNEX_26207", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Elution Buffer Tray has an insufficient volume..
        /// </summary>
        public static string LNEX_26208 {
            get {
                return ResourceManager.GetString("LNEX_26208", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Flush Solution, Wash Solution Tray has insufficient volume or has not been installed..
        /// </summary>
        public static string LNEX_26209 {
            get {
                return ResourceManager.GetString("LNEX_26209", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The cartridge currently being processed has been misloaded..
        /// </summary>
        public static string LNEX_26210 {
            get {
                return ResourceManager.GetString("LNEX_26210", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error has reported from the subsystems. Try open and close the Cartridge Drawer or reinitialize devices..
        /// </summary>
        public static string LNEX_26211 {
            get {
                return ResourceManager.GetString("LNEX_26211", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cartridge Drawer does not open. Remove and place cartridge into the Cartridge tray..
        /// </summary>
        public static string LNEX_26212 {
            get {
                return ResourceManager.GetString("LNEX_26212", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Reader probe is out of position. A cartridge may have fallen off the probe during the reader calibration..
        /// </summary>
        public static string LNEX_26213 {
            get {
                return ResourceManager.GetString("LNEX_26213", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Cartride cannot be read by the reader..
        /// </summary>
        public static string LNEX_26214 {
            get {
                return ResourceManager.GetString("LNEX_26214", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initialization was not performed as intended. If the error occurs repeatedly, check the status on the Reagent Packs and Cartridge Drawer..
        /// </summary>
        public static string LNEX_26215 {
            get {
                return ResourceManager.GetString("LNEX_26215", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A temporary shutdown occurred to protect the Analyzer from dropping a cartridge, a chip nest, or a screw. The obstruction preventing cartridge movement has been removed by operating the Analyzer within a limited capacity..
        /// </summary>
        public static string LNEX_26216 {
            get {
                return ResourceManager.GetString("LNEX_26216", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A cartridge excessively escaped the holder while shaking..
        /// </summary>
        public static string LNEX_26217 {
            get {
                return ResourceManager.GetString("LNEX_26217", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Chip transfer failure has occurred..
        /// </summary>
        public static string LNEX_26218 {
            get {
                return ResourceManager.GetString("LNEX_26218", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Chip module Syringe movement failure has occurred..
        /// </summary>
        public static string LNEX_26219 {
            get {
                return ResourceManager.GetString("LNEX_26219", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Chip or cartridge is stuck at the Chip Scan home position..
        /// </summary>
        public static string LNEX_26220 {
            get {
                return ResourceManager.GetString("LNEX_26220", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Chip removal failure has occurred..
        /// </summary>
        public static string LNEX_26221 {
            get {
                return ResourceManager.GetString("LNEX_26221", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Chip installation failure has occurred..
        /// </summary>
        public static string LNEX_26222 {
            get {
                return ResourceManager.GetString("LNEX_26222", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fuse fall occurred..
        /// </summary>
        public static string LNEX_26223 {
            get {
                return ResourceManager.GetString("LNEX_26223", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Scan module probe is out of position..
        /// </summary>
        public static string LNEX_26224 {
            get {
                return ResourceManager.GetString("LNEX_26224", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A cartridge is found at a position where the probe is moving or will move. Remove the cartridge (e.g., to the carousel) and retry the operation..
        /// </summary>
        public static string LNEX_26225 {
            get {
                return ResourceManager.GetString("LNEX_26225", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measurement failure due to vibration occurred..
        /// </summary>
        public static string LNEX_26226 {
            get {
                return ResourceManager.GetString("LNEX_26226", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cartridge Motion occurred..
        /// </summary>
        public static string LNEX_26227 {
            get {
                return ResourceManager.GetString("LNEX_26227", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cartridge falls occurred when loading a cartridge to the Cartridge Tray..
        /// </summary>
        public static string LNEX_26228 {
            get {
                return ResourceManager.GetString("LNEX_26228", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Chip(sensor) fall occurred..
        /// </summary>
        public static string LNEX_26229 {
            get {
                return ResourceManager.GetString("LNEX_26229", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chip collision occurred..
        /// </summary>
        public static string LNEX_26230 {
            get {
                return ResourceManager.GetString("LNEX_26230", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incorrect Chip(sensor) installation occurred..
        /// </summary>
        public static string LNEX_26231 {
            get {
                return ResourceManager.GetString("LNEX_26231", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cartridge motion occurred after the measurement..
        /// </summary>
        public static string LNEX_26232 {
            get {
                return ResourceManager.GetString("LNEX_26232", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Cartridge side flank collision occurred during the measurement after the measurement..
        /// </summary>
        public static string LNEX_26233 {
            get {
                return ResourceManager.GetString("LNEX_26233", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cartridge loading position error occurred..
        /// </summary>
        public static string LNEX_26234 {
            get {
                return ResourceManager.GetString("LNEX_26234", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to After the amplification reaction ended, a few cartridges were isolated with their fuses, where the sample movement occurred and serious errors were expected..
        /// </summary>
        public static string LNEX_26235 {
            get {
                return ResourceManager.GetString("LNEX_26235", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to During the PCR thermocycling operation, the Chip barcode value was found in at least two cartridges..
        /// </summary>
        public static string LNEX_26236 {
            get {
                return ResourceManager.GetString("LNEX_26236", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A heating block measurement error occurred..
        /// </summary>
        public static string LNEX_26237 {
            get {
                return ResourceManager.GetString("LNEX_26237", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Movement failure from the cartridge revolver to the Chip module has occurred..
        /// </summary>
        public static string LNEX_26238 {
            get {
                return ResourceManager.GetString("LNEX_26238", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Chip tray Chip module Syringe installation failure has occurred..
        /// </summary>
        public static string LNEX_26239 {
            get {
                return ResourceManager.GetString("LNEX_26239", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cartridge isolation occurred after the amplification reaction..
        /// </summary>
        public static string LNEX_26240 {
            get {
                return ResourceManager.GetString("LNEX_26240", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Primary/Secondary is not seen in the range finding 32 times..
        /// </summary>
        public static string LNEX_26241 {
            get {
                return ResourceManager.GetString("LNEX_26241", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A temporary inconsistency has been detected in motor count between the Analyzer and the PC. The test will resume shortly. If the problem persists, turn the Analyzer off/on and retry the test..
        /// </summary>
        public static string LNEX_26242 {
            get {
                return ResourceManager.GetString("LNEX_26242", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chip(sensor) movement by shaking movement occurred..
        /// </summary>
        public static string LNEX_26243 {
            get {
                return ResourceManager.GetString("LNEX_26243", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wash waste has reached the max volume..
        /// </summary>
        public static string LNEX_26244 {
            get {
                return ResourceManager.GetString("LNEX_26244", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elution Solution has reached the max volume..
        /// </summary>
        public static string LNEX_26245 {
            get {
                return ResourceManager.GetString("LNEX_26245", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Chip syringe failure has occurred due to the residual pressure in the mineral oil bag..
        /// </summary>
        public static string LNEX_26246 {
            get {
                return ResourceManager.GetString("LNEX_26246", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Chip syringe clear failure has occurred..
        /// </summary>
        public static string LNEX_26247 {
            get {
                return ResourceManager.GetString("LNEX_26247", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A fuse failure has occurred prior to a cartridge signal detection..
        /// </summary>
        public static string LNEX_26248 {
            get {
                return ResourceManager.GetString("LNEX_26248", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to During the amplification reaction the Chip barcode value was found in at least two cartridges..
        /// </summary>
        public static string LNEX_26249 {
            get {
                return ResourceManager.GetString("LNEX_26249", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Push and pull Chip(sensor) transfer mechanism has failed..
        /// </summary>
        public static string LNEX_26250 {
            get {
                return ResourceManager.GetString("LNEX_26250", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The PCR process found a cartridge in an unknown state..
        /// </summary>
        public static string LNEX_26251 {
            get {
                return ResourceManager.GetString("LNEX_26251", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A cartridge was in a nonsequential position after the Fuse was disconnected..
        /// </summary>
        public static string LNEX_26252 {
            get {
                return ResourceManager.GetString("LNEX_26252", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When a Probe runs, a fuse failure may be occurred by a touch between Probe and Fuse..
        /// </summary>
        public static string LNEX_26253 {
            get {
                return ResourceManager.GetString("LNEX_26253", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cartridge is seen by two cartridges at the same time..
        /// </summary>
        public static string LNEX_26254 {
            get {
                return ResourceManager.GetString("LNEX_26254", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The laser module is being blocked during the observation..
        /// </summary>
        public static string LNEX_26255 {
            get {
                return ResourceManager.GetString("LNEX_26255", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Torque Wrench socket Tube(probe) is out of position..
        /// </summary>
        public static string LNEX_26256 {
            get {
                return ResourceManager.GetString("LNEX_26256", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Probe is out of position. Check the current status of Probe..
        /// </summary>
        public static string LNEX_26257 {
            get {
                return ResourceManager.GetString("LNEX_26257", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chip Scan is out of position..
        /// </summary>
        public static string LNEX_26258 {
            get {
                return ResourceManager.GetString("LNEX_26258", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revolver is out of position..
        /// </summary>
        public static string LNEX_26259 {
            get {
                return ResourceManager.GetString("LNEX_26259", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Temporary errror has occurred. Repeat the test..
        /// </summary>
        public static string LNEX_26260 {
            get {
                return ResourceManager.GetString("LNEX_26260", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An invalid job status value was received from the Analyzer. This is likely a software bug..
        /// </summary>
        public static string LNEX_27183 {
            get {
                return ResourceManager.GetString("LNEX_27183", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An invalid staining process value was reported by the Analyzer. This is likely a software bug..
        /// </summary>
        public static string LNEX_27184 {
            get {
                return ResourceManager.GetString("LNEX_27184", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Analyzer is not ready for a move or sequencing robot operation..
        /// </summary>
        public static string LNEX_29001 {
            get {
                return ResourceManager.GetString("LNEX_29001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Analyzer is in sequencing robot operation..
        /// </summary>
        public static string LNEX_29006 {
            get {
                return ResourceManager.GetString("LNEX_29006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified individual was not found..
        /// </summary>
        public static string LNEX_29007 {
            get {
                return ResourceManager.GetString("LNEX_29007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The data collection limit for this specimen has been reached..
        /// </summary>
        public static string LNEX_29008 {
            get {
                return ResourceManager.GetString("LNEX_29008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key Processing Unit undergoes overheat error.  The status of the heater is recorded as an error and this module changes the status to out-of-order..
        /// </summary>
        public static string LNEX_29009 {
            get {
                return ResourceManager.GetString("LNEX_29009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The cartridge has not been seen or has shifted positions..
        /// </summary>
        public static string LNEX_29010 {
            get {
                return ResourceManager.GetString("LNEX_29010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified group was not found..
        /// </summary>
        public static string LNEX_29035 {
            get {
                return ResourceManager.GetString("LNEX_29035", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified test or tests are not valid..
        /// </summary>
        public static string LNEX_29041 {
            get {
                return ResourceManager.GetString("LNEX_29041", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified patient was not found..
        /// </summary>
        public static string LNEX_29042 {
            get {
                return ResourceManager.GetString("LNEX_29042", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Reader probe is not positioned or may have dropped a cartridge on probe..
        /// </summary>
        public static string LNEX_29043 {
            get {
                return ResourceManager.GetString("LNEX_29043", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Reader is unable to read the cartridge because the Cartridge Holder is jammed, the Cartridge has a blank barcode label, or the barcode label is defective..
        /// </summary>
        public static string LNEX_29044 {
            get {
                return ResourceManager.GetString("LNEX_29044", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The GenProbe Panther AlgoID on the cartridge is not recognized by the Analyzer..
        /// </summary>
        public static string LNEX_29045 {
            get {
                return ResourceManager.GetString("LNEX_29045", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The cartridge will be held in place on the Carousel or Path Segment until the user releases it..
        /// </summary>
        public static string LNEX_29046 {
            get {
                return ResourceManager.GetString("LNEX_29046", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The cartridge assay is incompatible with the Cartridge Drawer assay family..
        /// </summary>
        public static string LNEX_29047 {
            get {
                return ResourceManager.GetString("LNEX_29047", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The assay has not been validated for testing specimen of this type..
        /// </summary>
        public static string LNEX_29049 {
            get {
                return ResourceManager.GetString("LNEX_29049", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The short algo ID assigned to the cartridge is incompatible with the Cartridge Drawer assay family. The Cartridge will be refused, instead of being held in place..
        /// </summary>
        public static string LNEX_29050 {
            get {
                return ResourceManager.GetString("LNEX_29050", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The cartridge removed from the reader does not match the cartridge that was read by the Reader at the start of the amplification step..
        /// </summary>
        public static string LNEX_29051 {
            get {
                return ResourceManager.GetString("LNEX_29051", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified sequence number does not exist..
        /// </summary>
        public static string LNEX_29053 {
            get {
                return ResourceManager.GetString("LNEX_29053", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified measurement number does not exist..
        /// </summary>
        public static string LNEX_29054 {
            get {
                return ResourceManager.GetString("LNEX_29054", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The operation exceeded the allowed time limit for moving Sample Cartridges..
        /// </summary>
        public static string LNEX_29056 {
            get {
                return ResourceManager.GetString("LNEX_29056", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Analyzer is not ready for priming..
        /// </summary>
        public static string LNEX_29057 {
            get {
                return ResourceManager.GetString("LNEX_29057", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified sample type is not valid..
        /// </summary>
        public static string LNEX_29058 {
            get {
                return ResourceManager.GetString("LNEX_29058", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One or both of the shake locations on the cartridge is not available within the assay limits..
        /// </summary>
        public static string LNEX_29059 {
            get {
                return ResourceManager.GetString("LNEX_29059", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified regulatory kit is invalid..
        /// </summary>
        public static string LNEX_29060 {
            get {
                return ResourceManager.GetString("LNEX_29060", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The cartridge assay is incompatible with the Analyzer metadata. See the Analyzer's assay table..
        /// </summary>
        public static string LNEX_29061 {
            get {
                return ResourceManager.GetString("LNEX_29061", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified cartridge was not found..
        /// </summary>
        public static string LNEX_29070 {
            get {
                return ResourceManager.GetString("LNEX_29070", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product certification/release or self-test scheduled for the assay cannot be started because previous self-test has not finished..
        /// </summary>
        public static string LNEX_29080 {
            get {
                return ResourceManager.GetString("LNEX_29080", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System clock and the clock in the AI module have different time..
        /// </summary>
        public static string LNEX_29081 {
            get {
                return ResourceManager.GetString("LNEX_29081", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A cartridge has been spotted on the Probe. Please remove it from the Tube..
        /// </summary>
        public static string LNEX_29085 {
            get {
                return ResourceManager.GetString("LNEX_29085", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Reader is malfunctioning, make its ready state again..
        /// </summary>
        public static string LNEX_29086 {
            get {
                return ResourceManager.GetString("LNEX_29086", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Some cartridge is seen by two subsystems. Remove the cartridge according to the analyzer designer..
        /// </summary>
        public static string LNEX_29087 {
            get {
                return ResourceManager.GetString("LNEX_29087", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A cartridge has been spotted on the Probe Tube. Please remove it from the Tube..
        /// </summary>
        public static string LNEX_29088 {
            get {
                return ResourceManager.GetString("LNEX_29088", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Magnetic Tube Motion is seen by two cartridges..
        /// </summary>
        public static string LNEX_29089 {
            get {
                return ResourceManager.GetString("LNEX_29089", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chip Scan unit has a problem on reading a cartridge. Some cartridge may remain or Chip module is already in empty state. Chip module working may be interrupted..
        /// </summary>
        public static string LNEX_29090 {
            get {
                return ResourceManager.GetString("LNEX_29090", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature of Chip module has not reached to a stable point in the specified time..
        /// </summary>
        public static string LNEX_29095 {
            get {
                return ResourceManager.GetString("LNEX_29095", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample information and actual data of Read sample information cartridge are different. Check the status of the two cartridges..
        /// </summary>
        public static string LNEX_29100 {
            get {
                return ResourceManager.GetString("LNEX_29100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One of cartridge reading for Sample information is wrong. Check the status of cartridge equivalent to the below ID..
        /// </summary>
        public static string LNEX_29101 {
            get {
                return ResourceManager.GetString("LNEX_29101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chip(sensor) is in a wrong position..
        /// </summary>
        public static string LNEX_29102 {
            get {
                return ResourceManager.GetString("LNEX_29102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chip module inside sensor ID is different with barcode..
        /// </summary>
        public static string LNEX_29103 {
            get {
                return ResourceManager.GetString("LNEX_29103", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Chip syringe step is shifted..
        /// </summary>
        public static string LNEX_29104 {
            get {
                return ResourceManager.GetString("LNEX_29104", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Some sensor in Chip module is missing..
        /// </summary>
        public static string LNEX_29105 {
            get {
                return ResourceManager.GetString("LNEX_29105", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chip module inside sensor is different with sample information..
        /// </summary>
        public static string LNEX_29106 {
            get {
                return ResourceManager.GetString("LNEX_29106", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chip was not removed automatically before Chip module movement..
        /// </summary>
        public static string LNEX_29107 {
            get {
                return ResourceManager.GetString("LNEX_29107", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cartridge fuse operation malfunction was detected..
        /// </summary>
        public static string LNEX_29108 {
            get {
                return ResourceManager.GetString("LNEX_29108", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chip(sensor) demand request was occurred before all the sectorization was completed..
        /// </summary>
        public static string LNEX_29109 {
            get {
                return ResourceManager.GetString("LNEX_29109", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Chip syringe step is different with sample information regarding wash..
        /// </summary>
        public static string LNEX_29110 {
            get {
                return ResourceManager.GetString("LNEX_29110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chip Scan unit could not read a cartridge..
        /// </summary>
        public static string LNEX_29111 {
            get {
                return ResourceManager.GetString("LNEX_29111", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chip module expects to be supplied with a cartridge having 54 wells in it, but a different case was found and the test was aborted..
        /// </summary>
        public static string LNEX_29112 {
            get {
                return ResourceManager.GetString("LNEX_29112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chip Scan found some type of reagent tray instead of sample tray..
        /// </summary>
        public static string LNEX_29113 {
            get {
                return ResourceManager.GetString("LNEX_29113", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Result value was counted over 3 times..
        /// </summary>
        public static string LNEX_29114 {
            get {
                return ResourceManager.GetString("LNEX_29114", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heater temperature read values from Chip module are incorrect..
        /// </summary>
        public static string LNEX_29115 {
            get {
                return ResourceManager.GetString("LNEX_29115", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The cartridge is in a wrong position indicating it may have been installed in the wrong direction, This error occurred at the position where the bump was detected after rotating the cartridge 1/2 (180 deg) in reverse direction at the sample processing loader due to the three futile bumps during the two bump scans of the cartridge..
        /// </summary>
        public static string LNEX_29116 {
            get {
                return ResourceManager.GetString("LNEX_29116", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The cartridge is not installed in its holder..
        /// </summary>
        public static string LNEX_29117 {
            get {
                return ResourceManager.GetString("LNEX_29117", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A fuse has been dropped..
        /// </summary>
        public static string LNEX_29118 {
            get {
                return ResourceManager.GetString("LNEX_29118", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error has occurred..
        /// </summary>
        public static string LNEX_29200 {
            get {
                return ResourceManager.GetString("LNEX_29200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified calibration cartridge barcode is not found..
        /// </summary>
        public static string LNEX_29201 {
            get {
                return ResourceManager.GetString("LNEX_29201", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beacon detector has already started..
        /// </summary>
        public static string LNEX_29202 {
            get {
                return ResourceManager.GetString("LNEX_29202", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The laser power adjustment value must be between minimum and maximum values (20-46)..
        /// </summary>
        public static string LNEX_29203 {
            get {
                return ResourceManager.GetString("LNEX_29203", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error has occurred..
        /// </summary>
        public static string LNEX_29204 {
            get {
                return ResourceManager.GetString("LNEX_29204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error has occurred..
        /// </summary>
        public static string LNEX_29205 {
            get {
                return ResourceManager.GetString("LNEX_29205", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature Calibration not required (Use test pass).
        /// </summary>
        public static string LNEX_29206 {
            get {
                return ResourceManager.GetString("LNEX_29206", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calibration not required (Use test pass). Please PerformLaserSelfAdjustment..
        /// </summary>
        public static string LNEX_29207 {
            get {
                return ResourceManager.GetString("LNEX_29207", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error has occurred..
        /// </summary>
        public static string LNEX_29250 {
            get {
                return ResourceManager.GetString("LNEX_29250", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Command request is not possible. Please abort task..
        /// </summary>
        public static string LNEX_29251 {
            get {
                return ResourceManager.GetString("LNEX_29251", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no scheduled self test..
        /// </summary>
        public static string LNEX_29252 {
            get {
                return ResourceManager.GetString("LNEX_29252", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The result value is incorrect..
        /// </summary>
        public static string LNEX_29253 {
            get {
                return ResourceManager.GetString("LNEX_29253", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A service is already in progress..
        /// </summary>
        public static string LNEX_30001 {
            get {
                return ResourceManager.GetString("LNEX_30001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected command received..
        /// </summary>
        public static string LNEX_30002 {
            get {
                return ResourceManager.GetString("LNEX_30002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service queue is not found..
        /// </summary>
        public static string LNEX_30003 {
            get {
                return ResourceManager.GetString("LNEX_30003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to write XML file..
        /// </summary>
        public static string LNEX_30004 {
            get {
                return ResourceManager.GetString("LNEX_30004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to read XML file..
        /// </summary>
        public static string LNEX_30005 {
            get {
                return ResourceManager.GetString("LNEX_30005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid sensor identifier .
        /// </summary>
        public static string LNEX_30006 {
            get {
                return ResourceManager.GetString("LNEX_30006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to lock sensor..
        /// </summary>
        public static string LNEX_30007 {
            get {
                return ResourceManager.GetString("LNEX_30007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid GIDID .
        /// </summary>
        public static string LNEX_30008 {
            get {
                return ResourceManager.GetString("LNEX_30008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid CID ID .
        /// </summary>
        public static string LNEX_30009 {
            get {
                return ResourceManager.GetString("LNEX_30009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor not locked..
        /// </summary>
        public static string LNEX_30010 {
            get {
                return ResourceManager.GetString("LNEX_30010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor already locked..
        /// </summary>
        public static string LNEX_30011 {
            get {
                return ResourceManager.GetString("LNEX_30011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid SWID .
        /// </summary>
        public static string LNEX_30012 {
            get {
                return ResourceManager.GetString("LNEX_30012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch already locked..
        /// </summary>
        public static string LNEX_30013 {
            get {
                return ResourceManager.GetString("LNEX_30013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch not locked..
        /// </summary>
        public static string LNEX_30014 {
            get {
                return ResourceManager.GetString("LNEX_30014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input file not found .
        /// </summary>
        public static string LNEX_30015 {
            get {
                return ResourceManager.GetString("LNEX_30015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Asset file not found .
        /// </summary>
        public static string LNEX_30016 {
            get {
                return ResourceManager.GetString("LNEX_30016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid state for switch..
        /// </summary>
        public static string LNEX_30017 {
            get {
                return ResourceManager.GetString("LNEX_30017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid value for time..
        /// </summary>
        public static string LNEX_30018 {
            get {
                return ResourceManager.GetString("LNEX_30018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid value for Switch ID .
        /// </summary>
        public static string LNEX_30019 {
            get {
                return ResourceManager.GetString("LNEX_30019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can not write to log .
        /// </summary>
        public static string LNEX_30020 {
            get {
                return ResourceManager.GetString("LNEX_30020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to get HW ID list..
        /// </summary>
        public static string LNEX_30021 {
            get {
                return ResourceManager.GetString("LNEX_30021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid assay ID value for assay sensor..
        /// </summary>
        public static string LNEX_30022 {
            get {
                return ResourceManager.GetString("LNEX_30022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System updated by another service..
        /// </summary>
        public static string LNEX_30023 {
            get {
                return ResourceManager.GetString("LNEX_30023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An Unexpected error has occurred..
        /// </summary>
        public static string LNEX_30024 {
            get {
                return ResourceManager.GetString("LNEX_30024", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An Unexpected error has occurred..
        /// </summary>
        public static string LNEX_30025 {
            get {
                return ResourceManager.GetString("LNEX_30025", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An Unexpected error has occurred..
        /// </summary>
        public static string LNEX_30026 {
            get {
                return ResourceManager.GetString("LNEX_30026", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An Unexpected error has occurred..
        /// </summary>
        public static string LNEX_30027 {
            get {
                return ResourceManager.GetString("LNEX_30027", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An Unexpected error has occurred..
        /// </summary>
        public static string LNEX_30028 {
            get {
                return ResourceManager.GetString("LNEX_30028", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Asset file does not found .file. Re-Install software..
        /// </summary>
        public static string LNEX_30029 {
            get {
                return ResourceManager.GetString("LNEX_30029", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified fluorophore is not valid..
        /// </summary>
        public static string LNEX_30030 {
            get {
                return ResourceManager.GetString("LNEX_30030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid value for Assay ID..
        /// </summary>
        public static string LNEX_30031 {
            get {
                return ResourceManager.GetString("LNEX_30031", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid sensor type ID for the algorithm..
        /// </summary>
        public static string LNEX_30032 {
            get {
                return ResourceManager.GetString("LNEX_30032", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Rn for the algorithm..
        /// </summary>
        public static string LNEX_30033 {
            get {
                return ResourceManager.GetString("LNEX_30033", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to Look up HWID and GID ID..
        /// </summary>
        public static string LNEX_30034 {
            get {
                return ResourceManager.GetString("LNEX_30034", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to Look up CID ID..
        /// </summary>
        public static string LNEX_30035 {
            get {
                return ResourceManager.GetString("LNEX_30035", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to Look up Switch ID..
        /// </summary>
        public static string LNEX_30036 {
            get {
                return ResourceManager.GetString("LNEX_30036", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to clear database..
        /// </summary>
        public static string LNEX_30037 {
            get {
                return ResourceManager.GetString("LNEX_30037", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to create batch table..
        /// </summary>
        public static string LNEX_30038 {
            get {
                return ResourceManager.GetString("LNEX_30038", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to save batch table..
        /// </summary>
        public static string LNEX_30039 {
            get {
                return ResourceManager.GetString("LNEX_30039", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fail to find Assay object ConnectionHandle in Assay stack..
        /// </summary>
        public static string LNEX_30040 {
            get {
                return ResourceManager.GetString("LNEX_30040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assay sensor value not locked..
        /// </summary>
        public static string LNEX_30041 {
            get {
                return ResourceManager.GetString("LNEX_30041", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DatabaseName as argument. The database does not exist..
        /// </summary>
        public static string LNEX_31000 {
            get {
                return ResourceManager.GetString("LNEX_31000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot create database, because the same-named database already exists..
        /// </summary>
        public static string LNEX_31001 {
            get {
                return ResourceManager.GetString("LNEX_31001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exception occurred during DB creation, etc. Please refer to the InnerException..
        /// </summary>
        public static string LNEX_31002 {
            get {
                return ResourceManager.GetString("LNEX_31002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of assays included in the database is not valid..
        /// </summary>
        public static string LNEX_31003 {
            get {
                return ResourceManager.GetString("LNEX_31003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The database already exists..
        /// </summary>
        public static string LNEX_31004 {
            get {
                return ResourceManager.GetString("LNEX_31004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exception occurred during assay group table and assay sensor table creation or operation..
        /// </summary>
        public static string LNEX_31005 {
            get {
                return ResourceManager.GetString("LNEX_31005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DatabaseName as argument. The database does not exist..
        /// </summary>
        public static string LNEX_31006 {
            get {
                return ResourceManager.GetString("LNEX_31006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exception occurred during open or close the database..
        /// </summary>
        public static string LNEX_31007 {
            get {
                return ResourceManager.GetString("LNEX_31007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The argument is invalid..
        /// </summary>
        public static string LNEX_31008 {
            get {
                return ResourceManager.GetString("LNEX_31008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exception of extracting assay sensor value to be locked from a database file OR a backup file..
        /// </summary>
        public static string LNEX_31009 {
            get {
                return ResourceManager.GetString("LNEX_31009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified backup file has invalid data..
        /// </summary>
        public static string LNEX_31010 {
            get {
                return ResourceManager.GetString("LNEX_31010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified backup file may be a database file of OTHER instruments..
        /// </summary>
        public static string LNEX_31011 {
            get {
                return ResourceManager.GetString("LNEX_31011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The call was canceled..
        /// </summary>
        public static string LNEX_31012 {
            get {
                return ResourceManager.GetString("LNEX_31012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The previous call has canceled..
        /// </summary>
        public static string LNEX_31013 {
            get {
                return ResourceManager.GetString("LNEX_31013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The argument is invalid..
        /// </summary>
        public static string LNEX_31014 {
            get {
                return ResourceManager.GetString("LNEX_31014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The method called is not supported by the specified device..
        /// </summary>
        public static string LNEX_31015 {
            get {
                return ResourceManager.GetString("LNEX_31015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The attribute is not supported..
        /// </summary>
        public static string LNEX_35027 {
            get {
                return ResourceManager.GetString("LNEX_35027", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key Processing Unit does not respond to a command..
        /// </summary>
        public static string LNEX_35183 {
            get {
                return ResourceManager.GetString("LNEX_35183", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Teststand returns an improper negative acknowledgment..
        /// </summary>
        public static string LNEX_35184 {
            get {
                return ResourceManager.GetString("LNEX_35184", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Teststand has timed out on receiving a reply from Key Processing Unit..
        /// </summary>
        public static string LNEX_35185 {
            get {
                return ResourceManager.GetString("LNEX_35185", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key Processing Unit undergoes an asynchronous change of internal value caused a command reception..
        /// </summary>
        public static string LNEX_35186 {
            get {
                return ResourceManager.GetString("LNEX_35186", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown message was received..
        /// </summary>
        public static string LNEX_35187 {
            get {
                return ResourceManager.GetString("LNEX_35187", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An attempt to reach Key Processing Unit resulted in socket error..
        /// </summary>
        public static string LNEX_35189 {
            get {
                return ResourceManager.GetString("LNEX_35189", resourceCulture);
            }
        }
    }
}
