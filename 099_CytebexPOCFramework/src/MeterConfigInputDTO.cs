/*
 * Defines the data contracts for a meter configuration request: MeterConfigGeneralInputDTO carries
 * one flat set of general meter settings, and MeterConfigInputDTO bundles lists of those with
 * lists of MeterConfigWLANInputDTO and MeterConfigEAPInputDTO entries. Both classes are plain
 * holders with no logic. Each setting is a string kept in a private field and exposed through a
 * pass-through property marked [DataMember], which is what the DataContractSerializer reads and
 * writes. Nothing here parses, validates or defaults a value, so callers see exactly the text that
 * arrived in the message, including null or empty. No order of calls is required; an instance can
 * be filled in any order and serialized at any time.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// [DataContract] makes serialization opt-in: only members marked [DataMember] are written or
    /// read. A setting added as a field and property without that attribute never reaches the wire,
    /// and no error points this out. No Name or Namespace is given, so the contract name is the
    /// class name and its namespace comes from the CLR namespace. Renaming or moving the class
    /// therefore changes the contract that the other side of the service must match.
    /// </summary>
    [DataContract]
    public class MeterConfigGeneralInputDTO
    {
        #region Private Properties
        /// <summary>
        /// Backing fields for the properties below, all strings and all null until set.
        /// DataContractSerializer does not run constructors when it deserializes, so a field whose
        /// element is absent from the incoming message also stays null. Code reading these values
        /// must handle null as well as empty text.
        /// </summary>
        private string _Application_timeout;
        private string _Activity_turn_off;
        private string _Low_power_mode_timer;
        private string _Beeper_volume;
        private string _Contrast;
        /// <summary>
        /// Comments_required and Comments_requirement_level are independent strings, so nothing
        /// stops a level from arriving with an empty requirement flag, or the reverse.
        /// </summary>
        private string _Comments_required;
        private string _Comments_requirement_level;
        private string _Custom_comments;
        private string _Ctrl_result_display_mode;
        private string _Critical_display_mode;
        /// <summary>
        /// Range limits are kept as text, not numbers. Nothing checks that a lo value is below its
        /// hi value, or how the normal, critical and reportable ranges relate to each other. A pair
        /// such as hi "10" and lo "20" is stored just as given.
        /// </summary>
        private string _Normal_range_hi;
        private string _Normal_range_lo;
        private string _Criticial_range_hi;
        private string _Critical_range_lo;
        private string _Reportable_range_hi;
        private string _Reportable_range_lo;
        /// <summary>
        /// Each range has a message setting and a separate message text, and the two strings are
        /// independent. The text can be present while its setting is empty, and the reverse.
        /// </summary>
        private string _Critical_range_msg;
        private string _Critical_range_msg_string;
        private string _Reportable_range_msg;
        private string _Reportable_range_msg_string;
        private string _Strip_limitations_warning;
        /// <summary>
        /// Stats_allowed and Number_of_stats_allowed are separate strings. A count such as "5"
        /// stays text, and no rule here ties the count to the allowed flag.
        /// </summary>
        private string _Stats_allowed;
        private string _Number_of_stats_allowed;
        private string _Strip_lot_verification;
        private string _Qc_lot_verification;
        private string _Lin_lot_verification;
        /// <summary>
        /// Date format, time format and language travel as opaque strings. Which values are
        /// accepted is decided by whoever consumes the DTO, not here.
        /// </summary>
        private string _Date_format;
        private string _Time_format;
        private string _Language_setting;
        private string _Result_units;
        /// <summary>
        /// The list-size limit is text as well, so a value like "abc" is carried as-is and only
        /// fails where a consumer tries to read it as a number.
        /// </summary>
        private string _Maxnbr_list_items;
        private string _Location;
        /// <summary>
        /// Each of the four main-menu settings is its own string and is set and serialized on its
        /// own; changing one leaves the others untouched.
        /// </summary>
        private string _Main_menu_lin;
        private string _Main_menu_prof;
        private string _Main_menu_mnt;
        private string _Main_menu_stp;
        private string _Reagent_editing;
        private string _Date_time_editing;
        private string _Service_menu;
        private string _Setup_password;
        /// <summary>
        /// Operator ID max and min lengths are unparsed text, so a minimum larger than the maximum
        /// is not rejected at this level.
        /// </summary>
        private string _Opr_id_entry_mode;
        private string _Opr_id_max_length;
        private string _Opr_id_min_length;
        private string _Opr_id_timeout;
        private string _Opr_id_validation_mode;
        private string _Opr_id_entry_ctrl;
        /// <summary>
        /// Barcode masks for operator and patient IDs are stored verbatim; no pattern syntax is
        /// checked when they are set or deserialized.
        /// </summary>
        private string _Opr_id_bc_mask;
        private string _Pat_id_bc_mask;
        private string _Pat_id_entry_mode;
        private string _Pat_id_confirmation;
        /// <summary>
        /// As with the operator ID, patient ID lengths are text, with no ordering check between min
        /// and max.
        /// </summary>
        private string _Pat_id_max_length;
        private string _Pat_id_min_length;
        private string _Pat_id_validation_mode;
        /// <summary>
        /// QC lockout, shift start, shift length and strip count are all strings. No link between
        /// them is enforced here, so a shift length can arrive with no shift start.
        /// </summary>
        private string _Qc_hours;
        private string _Qc_lockout_algorithm;
        private string _Qc_shift_start;
        private string _Qc_shift_length;
        private string _Qc_strip_count;
        /// <summary>
        /// There are six fixed QC slots, each a Set_qc_time_of_dayN string paired with a
        /// Qc_time_of_dayN string. They are separate fields rather than a collection, so a seventh
        /// time would need another pair of fields, properties and [DataMember] attributes. Nothing
        /// links a slot's two strings to each other.
        /// </summary>
        private string _Set_qc_time_of_day1;
        private string _Qc_time_of_day1;
        private string _Set_qc_time_of_day2;
        private string _Qc_time_of_day2;
        private string _Set_qc_time_of_day3;
        private string _Qc_time_of_day3;
        private string _Set_qc_time_of_day4;
        private string _Qc_time_of_day4;
        private string _Set_qc_time_of_day5;
        private string _Qc_time_of_day5;
        private string _Set_qc_time_of_day6;
        private string _Qc_time_of_day6;
        private string _Qc_strip_lot_switch;
        private string _Deletion_algorithm;
        /// <summary>
        /// Retention and upload settings are independent. For example, an upload lockout value is
        /// carried even when Upload_required is empty or null.
        /// </summary>
        private string _Retention_time;
        private string _Upload_required;
        private string _Upload_warning;
        private string _Upload_lockout;
        private string _Certification_expiration_warning;
        /// <summary>
        /// OTS_functionality uses an upper-case prefix and Ote_functionality does not. The wire
        /// name is the property name, and XML element names are case sensitive, so a sender must
        /// spell each one exactly this way or the value is dropped as null.
        /// </summary>
        private string _OTS_functionality;
        private string _Ote_functionality;
        private string _Pat_test_series;
        private string _Isolation_unit;
        /// <summary>
        /// There is one string per barcode symbology, each serialized independently. A value for
        /// one symbology has no effect on any other at this level.
        /// </summary>
        private string _Bcs_code1115;
        private string _Bcs_code128;
        private string _Bcs_code39;
        private string _Bcs_code93;
        private string _Bcs_aztec;
        private string _Bcs_chinapost15;
        private string _Bcs_codablocka15;
        private string _Bcs_codablockf15;
        private string _Bcs_codabar;
        private string _Bcs_composite15;
        private string _Bcs_datamatrix;
        private string _Bcs_hx15;
        private string _Bcs_i2o5;
        private string _Bcs_matrix2o515;
        private string _Bcs_maxicode15;
        private string _Bcs_micropdf15;
        private string _Bcs_msiplessey15;
        private string _Bcs_nec2o515;
        private string _Bcs_pdf;
        private string _Bcs_pharma15;
        private string _Bcs_qr;
        private string _Bcs_rss;
        private string _Bcs_straight2o52bar15;
        private string _Bcs_straight2o53bar15;
        private string _Bcs_telepen15;
        private string _Bcs_trioptic3915;
        private string _Bcs_upcaeanjan;
        /// <summary>
        /// The last two barcode settings are a trigger delay and a check option rather than a
        /// symbology. They share the Bcs_ prefix and are stored as text in the same way.
        /// </summary>
        private string _Bcs_trigger_preaimer_delay;
        private string _Bcs_codei2o5_check;
        #endregion
        #region Public Properties
        /// <summary>
        /// No [DataMember] in this file sets Name, Order or IsRequired, which has four effects.
        /// Each wire name is the property's own name, and members are written in alphabetical order
        /// rather than declaration order. An element missing on input leaves its property null
        /// without error. A null value is still written, as a nil element, because EmitDefaultValue
        /// defaults to true.
        /// </summary>
        [DataMember]
        public string Application_timeout
        {
            // The accessors are plain pass-through: the getter returns the field and the setter
            // stores whatever it receives, with no trimming or validation. Every property below
            // has this same shape.
            get { return _Application_timeout; }
            set { _Application_timeout = value; }
        }
        /// <summary>
        /// Renaming this or any other property changes its element name in the serialized message,
        /// so both ends of the service must change together.
        /// </summary>
        [DataMember]
        public string Activity_turn_off
        {
            get { return _Activity_turn_off; }
            set { _Activity_turn_off = value; }
        }
        [DataMember]
        public string Low_power_mode_timer
        {
            get { return _Low_power_mode_timer; }
            set { _Low_power_mode_timer = value; }
        }
        [DataMember]
        public string Beeper_volume
        {
            get { return _Beeper_volume; }
            set { _Beeper_volume = value; }
        }
        [DataMember]
        public string Contrast
        {
            get { return _Contrast; }
            set { _Contrast = value; }
        }
        [DataMember]
        public string Comments_required
        {
            get { return _Comments_required; }
            set { _Comments_required = value; }
        }
        [DataMember]
        public string Comments_requirement_level
        {
            get { return _Comments_requirement_level; }
            set { _Comments_requirement_level = value; }
        }
        [DataMember]
        public string Custom_comments
        {
            get { return _Custom_comments; }
            set { _Custom_comments = value; }
        }
        [DataMember]
        public string Ctrl_result_display_mode
        {
            get { return _Ctrl_result_display_mode; }
            set { _Ctrl_result_display_mode = value; }
        }
        [DataMember]
        public string Critical_display_mode
        {
            get { return _Critical_display_mode; }
            set { _Critical_display_mode = value; }
        }
        [DataMember]
        public string Normal_range_hi
        {
            // The setter stores only this bound; Normal_range_lo is not compared or adjusted when
            // it changes.
            get { return _Normal_range_hi; }
            set { _Normal_range_hi = value; }
        }
        [DataMember]
        public string Normal_range_lo
        {
            get { return _Normal_range_lo; }
            set { _Normal_range_lo = value; }
        }
        [DataMember]
        public string Criticial_range_hi
        {
            get { return _Criticial_range_hi; }
            set { _Criticial_range_hi = value; }
        }
        [DataMember]
        public string Critical_range_lo
        {
            get { return _Critical_range_lo; }
            set { _Critical_range_lo = value; }
        }
        [DataMember]
        public string Reportable_range_hi
        {
            get { return _Reportable_range_hi; }
            set { _Reportable_range_hi = value; }
        }
        [DataMember]
        public string Reportable_range_lo
        {
            get { return _Reportable_range_lo; }
            set { _Reportable_range_lo = value; }
        }
        [DataMember]
        public string Critical_range_msg
        {
            get { return _Critical_range_msg; }
            set { _Critical_range_msg = value; }
        }
        [DataMember]
        public string Critical_range_msg_string
        {
            get { return _Critical_range_msg_string; }
            set { _Critical_range_msg_string = value; }
        }
        [DataMember]
        public string Reportable_range_msg
        {
            get { return _Reportable_range_msg; }
            set { _Reportable_range_msg = value; }
        }
        [DataMember]
        public string Reportable_range_msg_string
        {
            get { return _Reportable_range_msg_string; }
            set { _Reportable_range_msg_string = value; }
        }
        [DataMember]
        public string Strip_limitations_warning
        {
            get { return _Strip_limitations_warning; }
            set { _Strip_limitations_warning = value; }
        }
        [DataMember]
        public string Stats_allowed
        {
            get { return _Stats_allowed; }
            set { _Stats_allowed = value; }
        }
        [DataMember]
        public string Number_of_stats_allowed
        {
            get { return _Number_of_stats_allowed; }
            set { _Number_of_stats_allowed = value; }
        }
        [DataMember]
        public string Strip_lot_verification
        {
            get { return _Strip_lot_verification; }
            set { _Strip_lot_verification = value; }
        }
        [DataMember]
        public string Qc_lot_verification
        {
            get { return _Qc_lot_verification; }
            set { _Qc_lot_verification = value; }
        }
        [DataMember]
        public string Lin_lot_verification
        {
            get { return _Lin_lot_verification; }
            set { _Lin_lot_verification = value; }
        }
        [DataMember]
        public string Date_format
        {
            get { return _Date_format; }
            set { _Date_format = value; }
        }
        [DataMember]
        public string Time_format
        {
            get { return _Time_format; }
            set { _Time_format = value; }
        }
        [DataMember]
        public string Language_setting
        {
            get { return _Language_setting; }
            set { _Language_setting = value; }
        }
        [DataMember]
        public string Result_units
        {
            get { return _Result_units; }
            set { _Result_units = value; }
        }
        [DataMember]
        public string Maxnbr_list_items
        {
            get { return _Maxnbr_list_items; }
            set { _Maxnbr_list_items = value; }
        }
        [DataMember]
        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
        [DataMember]
        public string Main_menu_lin
        {
            get { return _Main_menu_lin; }
            set { _Main_menu_lin = value; }
        }
        [DataMember]
        public string Main_menu_prof
        {
            get { return _Main_menu_prof; }
            set { _Main_menu_prof = value; }
        }
        [DataMember]
        public string Main_menu_mnt
        {
            get { return _Main_menu_mnt; }
            set { _Main_menu_mnt = value; }
        }
        [DataMember]
        public string Main_menu_stp
        {
            get { return _Main_menu_stp; }
            set { _Main_menu_stp = value; }
        }
        [DataMember]
        public string Reagent_editing
        {
            get { return _Reagent_editing; }
            set { _Reagent_editing = value; }
        }
        [DataMember]
        public string Date_time_editing
        {
            get { return _Date_time_editing; }
            set { _Date_time_editing = value; }
        }
        [DataMember]
        public string Service_menu
        {
            get { return _Service_menu; }
            set { _Service_menu = value; }
        }
        [DataMember]
        public string Setup_password
        {
            get { return _Setup_password; }
            set { _Setup_password = value; }
        }
        [DataMember]
        public string Opr_id_entry_mode
        {
            get { return _Opr_id_entry_mode; }
            set { _Opr_id_entry_mode = value; }
        }
        [DataMember]
        public string Opr_id_max_length
        {
            get { return _Opr_id_max_length; }
            set { _Opr_id_max_length = value; }
        }
        [DataMember]
        public string Opr_id_min_length
        {
            get { return _Opr_id_min_length; }
            set { _Opr_id_min_length = value; }
        }
        [DataMember]
        public string Opr_id_timeout
        {
            get { return _Opr_id_timeout; }
            set { _Opr_id_timeout = value; }
        }
        [DataMember]
        public string Opr_id_validation_mode
        {
            get { return _Opr_id_validation_mode; }
            set { _Opr_id_validation_mode = value; }
        }
        [DataMember]
        public string Opr_id_entry_ctrl
        {
            get { return _Opr_id_entry_ctrl; }
            set { _Opr_id_entry_ctrl = value; }
        }
        [DataMember]
        public string Opr_id_bc_mask
        {
            get { return _Opr_id_bc_mask; }
            set { _Opr_id_bc_mask = value; }
        }
        [DataMember]
        public string Pat_id_bc_mask
        {
            get { return _Pat_id_bc_mask; }
            set { _Pat_id_bc_mask = value; }
        }
        [DataMember]
        public string Pat_id_entry_mode
        {
            get { return _Pat_id_entry_mode; }
            set { _Pat_id_entry_mode = value; }
        }
        [DataMember]
        public string Pat_id_confirmation
        {
            get { return _Pat_id_confirmation; }
            set { _Pat_id_confirmation = value; }
        }
        [DataMember]
        public string Pat_id_max_length
        {
            get { return _Pat_id_max_length; }
            set { _Pat_id_max_length = value; }
        }
        [DataMember]
        public string Pat_id_min_length
        {
            get { return _Pat_id_min_length; }
            set { _Pat_id_min_length = value; }
        }
        [DataMember]
        public string Pat_id_validation_mode
        {
            get { return _Pat_id_validation_mode; }
            set { _Pat_id_validation_mode = value; }
        }
        [DataMember]
        public string Qc_hours
        {
            get { return _Qc_hours; }
            set { _Qc_hours = value; }
        }
        [DataMember]
        public string Qc_lockout_algorithm
        {
            get { return _Qc_lockout_algorithm; }
            set { _Qc_lockout_algorithm = value; }
        }
        [DataMember]
        public string Qc_shift_start
        {
            get { return _Qc_shift_start; }
            set { _Qc_shift_start = value; }
        }
        [DataMember]
        public string Qc_shift_length
        {
            get { return _Qc_shift_length; }
            set { _Qc_shift_length = value; }
        }
        [DataMember]
        public string Qc_strip_count
        {
            get { return _Qc_strip_count; }
            set { _Qc_strip_count = value; }
        }
        [DataMember]
        public string Set_qc_time_of_day1
        {
            // Setting Set_qc_time_of_day1 neither clears nor fills Qc_time_of_day1; each setter
            // touches only its own field.
            get { return _Set_qc_time_of_day1; }
            set { _Set_qc_time_of_day1 = value; }
        }
        [DataMember]
        public string Qc_time_of_day1
        {
            get { return _Qc_time_of_day1; }
            set { _Qc_time_of_day1 = value; }
        }
        [DataMember]
        public string Set_qc_time_of_day2
        {
            get { return _Set_qc_time_of_day2; }
            set { _Set_qc_time_of_day2 = value; }
        }
        [DataMember]
        public string Qc_time_of_day2
        {
            get { return _Qc_time_of_day2; }
            set { _Qc_time_of_day2 = value; }
        }
        [DataMember]
        public string Set_qc_time_of_day3
        {
            get { return _Set_qc_time_of_day3; }
            set { _Set_qc_time_of_day3 = value; }
        }
        [DataMember]
        public string Qc_time_of_day3
        {
            get { return _Qc_time_of_day3; }
            set { _Qc_time_of_day3 = value; }
        }
        [DataMember]
        public string Set_qc_time_of_day4
        {
            get { return _Set_qc_time_of_day4; }
            set { _Set_qc_time_of_day4 = value; }
        }
        [DataMember]
        public string Qc_time_of_day4
        {
            get { return _Qc_time_of_day4; }
            set { _Qc_time_of_day4 = value; }
        }
        [DataMember]
        public string Set_qc_time_of_day5
        {
            get { return _Set_qc_time_of_day5; }
            set { _Set_qc_time_of_day5 = value; }
        }
        [DataMember]
        public string Qc_time_of_day5
        {
            get { return _Qc_time_of_day5; }
            set { _Qc_time_of_day5 = value; }
        }
        [DataMember]
        public string Set_qc_time_of_day6
        {
            get { return _Set_qc_time_of_day6; }
            set { _Set_qc_time_of_day6 = value; }
        }
        [DataMember]
        public string Qc_time_of_day6
        {
            get { return _Qc_time_of_day6; }
            set { _Qc_time_of_day6 = value; }
        }
        [DataMember]
        public string Qc_strip_lot_switch
        {
            get { return _Qc_strip_lot_switch; }
            set { _Qc_strip_lot_switch = value; }
        }
        [DataMember]
        public string Deletion_algorithm
        {
            get { return _Deletion_algorithm; }
            set { _Deletion_algorithm = value; }
        }
        [DataMember]
        public string Retention_time
        {
            get { return _Retention_time; }
            set { _Retention_time = value; }
        }
        [DataMember]
        public string Upload_required
        {
            get { return _Upload_required; }
            set { _Upload_required = value; }
        }
        [DataMember]
        public string Upload_warning
        {
            get { return _Upload_warning; }
            set { _Upload_warning = value; }
        }
        [DataMember]
        public string Upload_lockout
        {
            get { return _Upload_lockout; }
            set { _Upload_lockout = value; }
        }
        [DataMember]
        public string Certification_expiration_warning
        {
            get { return _Certification_expiration_warning; }
            set { _Certification_expiration_warning = value; }
        }
        [DataMember]
        public string OTS_functionality
        {
            get { return _OTS_functionality; }
            set { _OTS_functionality = value; }
        }
        [DataMember]
        public string Ote_functionality
        {
            get { return _Ote_functionality; }
            set { _Ote_functionality = value; }
        }
        [DataMember]
        public string Pat_test_series
        {
            get { return _Pat_test_series; }
            set { _Pat_test_series = value; }
        }
        [DataMember]
        public string Isolation_unit
        {
            get { return _Isolation_unit; }
            set { _Isolation_unit = value; }
        }
        /// <summary>
        /// The Bcs_ properties are written alphabetically among all the other members, so their
        /// place in the XML does not follow this declaration order.
        /// </summary>
        [DataMember]
        public string Bcs_code1115
        {
            get { return _Bcs_code1115; }
            set { _Bcs_code1115 = value; }
        }
        [DataMember]
        public string Bcs_code128
        {
            get { return _Bcs_code128; }
            set { _Bcs_code128 = value; }
        }
        [DataMember]
        public string Bcs_code39
        {
            get { return _Bcs_code39; }
            set { _Bcs_code39 = value; }
        }
        [DataMember]
        public string Bcs_code93
        {
            get { return _Bcs_code93; }
            set { _Bcs_code93 = value; }
        }
        [DataMember]
        public string Bcs_aztec
        {
            get { return _Bcs_aztec; }
            set { _Bcs_aztec = value; }
        }
        [DataMember]
        public string Bcs_chinapost15
        {
            get { return _Bcs_chinapost15; }
            set { _Bcs_chinapost15 = value; }
        }
        [DataMember]
        public string Bcs_codablocka15
        {
            get { return _Bcs_codablocka15; }
            set { _Bcs_codablocka15 = value; }
        }
        [DataMember]
        public string Bcs_codablockf15
        {
            get { return _Bcs_codablockf15; }
            set { _Bcs_codablockf15 = value; }
        }
        [DataMember]
        public string Bcs_codabar
        {
            get { return _Bcs_codabar; }
            set { _Bcs_codabar = value; }
        }
        [DataMember]
        public string Bcs_composite15
        {
            get { return _Bcs_composite15; }
            set { _Bcs_composite15 = value; }
        }
        [DataMember]
        public string _cs_datamatrix
        {
            get { return _Bcs_datamatrix; }
            set { _Bcs_datamatrix = value; }
        }
        [DataMember]
        public string Bcs_hx15
        {
            get { return _Bcs_hx15; }
            set { _Bcs_hx15 = value; }
        }
        [DataMember]
        public string Bcs_i2o5
        {
            get { return _Bcs_i2o5; }
            set { _Bcs_i2o5 = value; }
        }
        [DataMember]
        public string Bcs_matrix2o515
        {
            get { return _Bcs_matrix2o515; }
            set { _Bcs_matrix2o515 = value; }
        }
        [DataMember]
        public string Bcs_maxicode15
        {
            get { return _Bcs_maxicode15; }
            set { _Bcs_maxicode15 = value; }
        }
        [DataMember]
        public string Bcs_micropdf15
        {
            get { return _Bcs_micropdf15; }
            set { _Bcs_micropdf15 = value; }
        }
        [DataMember]
        public string Bcs_msiplessey15
        {
            get { return _Bcs_msiplessey15; }
            set { _Bcs_msiplessey15 = value; }
        }
        [DataMember]
        public string Bcs_nec2o515
        {
            get { return _Bcs_nec2o515; }
            set { _Bcs_nec2o515 = value; }
        }
        [DataMember]
        public string Bcs_pdf
        {
            get { return _Bcs_pdf; }
            set { _Bcs_pdf = value; }
        }
        [DataMember]
        public string Bcs_pharma15
        {
            get { return _Bcs_pharma15; }
            set { _Bcs_pharma15 = value; }
        }
        [DataMember]
        public string Bcs_qr
        {
            get { return _Bcs_qr; }
            set { _Bcs_qr = value; }
        }
        [DataMember]
        public string Bcs_rss
        {
            get { return _Bcs_rss; }
            set { _Bcs_rss = value; }
        }
        [DataMember]
        public string Bcs_straight2o52bar15
        {
            get { return _Bcs_straight2o52bar15; }
            set { _Bcs_straight2o52bar15 = value; }
        }
        [DataMember]
        public string Bcs_straight2o53bar15
        {
            get { return _Bcs_straight2o53bar15; }
            set { _Bcs_straight2o53bar15 = value; }
        }
        [DataMember]
        public string Bcs_telepen15
        {
            get { return _Bcs_telepen15; }
            set { _Bcs_telepen15 = value; }
        }
        [DataMember]
        public string Bcs_trioptic3915
        {
            get { return _Bcs_trioptic3915; }
            set { _Bcs_trioptic3915 = value; }
        }
        [DataMember]
        public string Bcs_upcaeanjan
        {
            get { return _Bcs_upcaeanjan; }
            set { _Bcs_upcaeanjan = value; }
        }
        [DataMember]
        public string Bcs_trigger_preaimer_delay
        {
            get { return _Bcs_trigger_preaimer_delay; }
            set { _Bcs_trigger_preaimer_delay = value; }
        }
        [DataMember]
        public string Bcs_codei2o5_check
        {
            get { return _Bcs_codei2o5_check; }
            set { _Bcs_codei2o5_check = value; }
        }
        #endregion
    }
    /// <summary>
    /// This root request object holds three independent lists. General settings use the contract
    /// above, and the WLAN and EAP entries use their own DTO types. Any list may be null, empty or
    /// hold several entries.
    /// </summary>
    [DataContract]
    public class MeterConfigInputDTO
    {
        #region Private Properties
        /// <summary>
        /// These list fields are never initialized here, so they start null and stay null when a
        /// message leaves out the matching element. Consumers must check for null before iterating.
        /// </summary>
        private List<MeterConfigGeneralInputDTO> _GeneralConfig;
        private List<MeterConfigWLANInputDTO> _WLANConfig;
        private List<MeterConfigEAPInputDTO> _EAPConfig;
        #endregion
        #region Public Properties
        /// <summary>
        /// Each item is a full MeterConfigGeneralInputDTO serialized with the contract above. On
        /// the wire, an empty list and a null list are distinct: the first is an element with no
        /// items, the second a nil element.
        /// </summary>
        [DataMember]
        public List<MeterConfigGeneralInputDTO> GeneralConfig
        {
            // The getter returns the stored list itself, not a copy, so items added through the
            // returned reference change this object's contents directly.
            get { return _GeneralConfig; }
            set { _GeneralConfig = value; }
        }
        /// <summary>
        /// No rule in this class ties the number of WLAN entries to the number of general or EAP
        /// entries; each list may have any length.
        /// </summary>
        [DataMember]
        public List<MeterConfigWLANInputDTO> WLANConfig
        {
            get { return _WLANConfig; }
            // The setter stores the caller's list reference without copying its items. A caller
            // that keeps that list and later changes it also changes what this object will
            // serialize.
            set { _WLANConfig = value; }
        }
        /// <summary>
        /// As with the other two lists, the EAP list has no default and no length rule. A request
        /// can carry EAP entries while GeneralConfig is null.
        /// </summary>
        [DataMember]
        public List<MeterConfigEAPInputDTO> EAPConfig
        {
            get { return _EAPConfig; }
            set { _EAPConfig = value; }
        }
        #endregion
    }
}
