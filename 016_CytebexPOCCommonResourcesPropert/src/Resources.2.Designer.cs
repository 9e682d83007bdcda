namespace Cytebex.POC.Common.Resources.Properties {
    public partial class Resources {
        
        public static string EX_16017 {
            get {
                return ResourceManager.GetString("EX_16017", resourceCulture);
            }
        }
        
        public static string EX_16018 {
            get {
                return ResourceManager.GetString("EX_16018", resourceCulture);
            }
        }
        
        public static string EX_16019 {
            get {
                return ResourceManager.GetString("EX_16019", resourceCulture);
            }
        }
        
        public static string EX_16020 {
            get {
                return ResourceManager.GetString("EX_16020", resourceCulture);
            }
        }
        
        public static string EX_16021 {
            get {
                return ResourceManager.GetString("EX_16021", resourceCulture);
            }
        }
        
        public static string EX_16022 {
            get {
                return ResourceManager.GetString("EX_16022", resourceCulture);
            }
        }
        
        public static string EX_16023 {
            get {
                return ResourceManager.GetString("EX_16023", resourceCulture);
            }
        }
        
        public static string EX_16025 {
            get {
                return ResourceManager.GetString("EX_16025", resourceCulture);
            }
        }
        
        public static string EX_17002 {
            get {
                return ResourceManager.GetString("EX_17002", resourceCulture);
            }
        }
        
        public static string EX_17003 {
            get {
                return ResourceManager.GetString("EX_17003", resourceCulture);
            }
        }
        
        public static string EX_17004 {
            get {
                return ResourceManager.GetString("EX_17004", resourceCulture);
            }
        }
        
        public static string EX_17005 {
            get {
                return ResourceManager.GetString("EX_17005", resourceCulture);
            }
        }
        
        public static string EX_17006 {
            get {
                return ResourceManager.GetString("EX_17006", resourceCulture);
            }
        }
        
        public static string EX_17007 {
            get {
                return ResourceManager.GetString("EX_17007", resourceCulture);
            }
        }
        
        public static string EX_17008 {
            get {
                return ResourceManager.GetString("EX_17008", resourceCulture);
            }
        }
        
        public static string EX_17009 {
            get {
                return ResourceManager.GetString("EX_17009", resourceCulture);
            }
        }
        
        public static string EX_17010 {
            get {
                return ResourceManager.GetString("EX_17010", resourceCulture);
            }
        }
        
        public static string EX_17011 {
            get {
                return ResourceManager.GetString("EX_17011", resourceCulture);
            }
        }
        
        public static string EX_17012 {
            get {
                return ResourceManager.GetString("EX_17012", resourceCulture);
            }
        }
        
        public static string EX_17013 {
            get {
                return ResourceManager.GetString("EX_17013", resourceCulture);
            }
        }
        
        public static string EX_17050 {
            get {
                return ResourceManager.GetString("EX_17050", resourceCulture);
            }
        }
        
        public static string EX_17051 {
            get {
                return ResourceManager.GetString("EX_17051", resourceCulture);
            }
        }
        
        public static string EX_17052 {
            get {
                return ResourceManager.GetString("EX_17052", resourceCulture);
            }
        }
        
        public static string EX_17053 {
            get {
                return ResourceManager.GetString("EX_17053", resourceCulture);
            }
        }
        
        public static string EX_17054 {
            get {
                return ResourceManager.GetString("EX_17054", resourceCulture);
            }
        }
        
        public static string EX_17055 {
            get {
                return ResourceManager.GetString("EX_17055", resourceCulture);
            }
        }
        
        public static string EX_17056 {
            get {
                return ResourceManager.GetString("EX_17056", resourceCulture);
            }
        }
        
        public static string EX_17057 {
            get {
                return ResourceManager.GetString("EX_17057", resourceCulture);
            }
        }
        
        public static string EX_17058 {
            get {
                return ResourceManager.GetString("EX_17058", resourceCulture);
            }
        }
        
        public static string EX_17059 {
            get {
                return ResourceManager.GetString("EX_17059", resourceCulture);
            }
        }
        
        public static string EX_17060 {
            get {
                return ResourceManager.GetString("EX_17060", resourceCulture);
            }
        }
        
        public static string EX_17061 {
            get {
                return ResourceManager.GetString("EX_17061", resourceCulture);
            }
        }
        
        public static string EX_17062 {
            get {
                return ResourceManager.GetString("EX_17062", resourceCulture);
            }
        }
        
        public static string EX_17063 {
            get {
                return ResourceManager.GetString("EX_17063", resourceCulture);
            }
        }
        
        public static string EX_17064 {
            get {
                return ResourceManager.GetString("EX_17064", resourceCulture);
            }
        }
        
        public static string EX_17065 {
            get {
                return ResourceManager.GetString("EX_17065", resourceCulture);
            }
        }
        
        public static string EX_17066 {
            get {
                return ResourceManager.GetString("EX_17066", resourceCulture);
            }
        }
        
        public static string EX_17067 {
            get {
                return ResourceManager.GetString("EX_17067", resourceCulture);
            }
        }
        
        public static string EX_17068 {
            get {
                return ResourceManager.GetString("EX_17068", resourceCulture);
            }
        }
        
        public static string EX_17069 {
            get {
                return ResourceManager.GetString("EX_17069", resourceCulture);
            }
        }
        
        public static string EX_17070 {
            get {
                return ResourceManager.GetString("EX_17070", resourceCulture);
            }
        }
        
        public static string EX_17071 {
            get {
                return ResourceManager.GetString("EX_17071", resourceCulture);
            }
        }
        
        public static string EX_17072 {
            get {
                return ResourceManager.GetString("EX_17072", resourceCulture);
            }
        }
        
        public static string EX_17073 {
            get {
                return ResourceManager.GetString("EX_17073", resourceCulture);
            }
        }
        
        public static string EX_17074 {
            get {
                return ResourceManager.GetString("EX_17074", resourceCulture);
            }
        }
        
        public static string EX_17075 {
            get {
                return ResourceManager.GetString("EX_17075", resourceCulture);
            }
        }
        
        public static string EX_17076 {
            get {
                return ResourceManager.GetString("EX_17076", resourceCulture);
            }
        }
        
        public static string EX_17077 {
            get {
                return ResourceManager.GetString("EX_17077", resourceCulture);
            }
        }
        
        public static string EX_17078 {
            get {
                return ResourceManager.GetString("EX_17078", resourceCulture);
            }
        }
        
        public static string EX_17079 {
            get {
                return ResourceManager.GetString("EX_17079", resourceCulture);
            }
        }
        
        public static string EX_17080 {
            get {
                return ResourceManager.GetString("EX_17080", resourceCulture);
            }
        }
        
        public static string EX_17081 {
            get {
                return ResourceManager.GetString("EX_17081", resourceCulture);
            }
        }
        
        public static string EX_17082 {
            get {
                return ResourceManager.GetString("EX_17082", resourceCulture);
            }
        }
        
        public static string EX_17083 {
            get {
                return ResourceManager.GetString("EX_17083", resourceCulture);
            }
        }
        
        public static string EX_17084 {
            get {
                return ResourceManager.GetString("EX_17084", resourceCulture);
            }
        }
        
        public static string EX_17085 {
            get {
                return ResourceManager.GetString("EX_17085", resourceCulture);
            }
        }
        
        public static string EX_17086 {
            get {
                return ResourceManager.GetString("EX_17086", resourceCulture);
            }
        }
        
        public static string EX_17087 {
            get {
                return ResourceManager.GetString("EX_17087", resourceCulture);
            }
        }
        
        public static string EX_17088 {
            get {
                return ResourceManager.GetString("EX_17088", resourceCulture);
            }
        }
        
        public static string EX_17089 {
            get {
                return ResourceManager.GetString("EX_17089", resourceCulture);
            }
        }
        
        public static string EX_17090 {
            get {
                return ResourceManager.GetString("EX_17090", resourceCulture);
            }
        }
        
        public static string EX_17091 {
            get {
                return ResourceManager.GetString("EX_17091", resourceCulture);
            }
        }
        
        public static string EX_17092 {
            get {
                return ResourceManager.GetString("EX_17092", resourceCulture);
            }
        }
        
        public static string EX_17093 {
            get {
                return ResourceManager.GetString("EX_17093", resourceCulture);
            }
        }
        
        public static string EX_17094 {
            get {
                return ResourceManager.GetString("EX_17094", resourceCulture);
            }
        }
        
        public static string EX_17095 {
            get {
                return ResourceManager.GetString("EX_17095", resourceCulture);
            }
        }
        
        public static string EX_17096 {
            get {
                return ResourceManager.GetString("EX_17096", resourceCulture);
            }
        }
        
        public static string EX_17097 {
            get {
                return ResourceManager.GetString("EX_17097", resourceCulture);
            }
        }
        
        public static string EX_18001 {
            get {
                return ResourceManager.GetString("EX_18001", resourceCulture);
            }
        }
        
        public static string EX_18002 {
            get {
                return ResourceManager.GetString("EX_18002", resourceCulture);
            }
        }
        
        public static string EX_18003 {
            get {
                return ResourceManager.GetString("EX_18003", resourceCulture);
            }
        }
        
        public static string EX_18004 {
            get {
                return ResourceManager.GetString("EX_18004", resourceCulture);
            }
        }
        
        public static string EX_18005 {
            get {
                return ResourceManager.GetString("EX_18005", resourceCulture);
            }
        }
        
        public static string EX_18006 {
            get {
                return ResourceManager.GetString("EX_18006", resourceCulture);
            }
        }
        
        public static string EX_18007 {
            get {
                return ResourceManager.GetString("EX_18007", resourceCulture);
            }
        }
        
        public static string EX_18008 {
            get {
                return ResourceManager.GetString("EX_18008", resourceCulture);
            }
        }
        
        public static string EX_18009 {
            get {
                return ResourceManager.GetString("EX_18009", resourceCulture);
            }
        }
        
        public static string ExceptionInSystemManager {
            get {
                return ResourceManager.GetString("ExceptionInSystemManager", resourceCulture);
            }
        }
        
        public static string Expired {
            get {
                return ResourceManager.GetString("Expired", resourceCulture);
            }
        }
        
        public static string External {
            get {
                return ResourceManager.GetString("External", resourceCulture);
            }
        }
        
        public static string Fail {
            get {
                return ResourceManager.GetString("Fail", resourceCulture);
            }
        }
        
        public static string Fatal {
            get {
                return ResourceManager.GetString("Fatal", resourceCulture);
            }
        }
        
        public static string Filter_Motion {
            get {
                return ResourceManager.GetString("Filter_Motion", resourceCulture);
            }
        }
        
        public static string FirstName {
            get {
                return ResourceManager.GetString("FirstName", resourceCulture);
            }
        }
        
        public static string FL_Illumination_Uniformity {
            get {
                return ResourceManager.GetString("FL_Illumination_Uniformity", resourceCulture);
            }
        }
        
        public static string FL_Normalization_Mfg {
            get {
                return ResourceManager.GetString("FL_Normalization_Mfg", resourceCulture);
            }
        }
        
        public static string FL_Normalization_Site {
            get {
                return ResourceManager.GetString("FL_Normalization_Site", resourceCulture);
            }
        }
        
        public static string FlagDetailsView {
            get {
                return ResourceManager.GetString("FlagDetailsView", resourceCulture);
            }
        }
        
        public static string Handheld_Text_01 {
            get {
                return ResourceManager.GetString("Handheld_Text_01", resourceCulture);
            }
        }
        
        public static string Handheld_Text_02 {
            get {
                return ResourceManager.GetString("Handheld_Text_02", resourceCulture);
            }
        }
        
        public static string Handheld_Text_03 {
            get {
                return ResourceManager.GetString("Handheld_Text_03", resourceCulture);
            }
        }
        
        public static string Handheld_Text_04 {
            get {
                return ResourceManager.GetString("Handheld_Text_04", resourceCulture);
            }
        }
        
        public static string Handheld_Text_05 {
            get {
                return ResourceManager.GetString("Handheld_Text_05", resourceCulture);
            }
        }
        
        public static string Handheld_Text_06 {
            get {
                return ResourceManager.GetString("Handheld_Text_06", resourceCulture);
            }
        }
        
        public static string Handheld_Text_07 {
            get {
                return ResourceManager.GetString("Handheld_Text_07", resourceCulture);
            }
        }
        
        public static string Handheld_Text_08 {
            get {
                return ResourceManager.GetString("Handheld_Text_08", resourceCulture);
            }
        }
        
        public static string Handheld_Text_09 {
            get {
                return ResourceManager.GetString("Handheld_Text_09", resourceCulture);
            }
        }
        
        public static string Handheld_Text_10 {
            get {
                return ResourceManager.GetString("Handheld_Text_10", resourceCulture);
            }
        }
        
        public static string Handheld_Text_11 {
            get {
                return ResourceManager.GetString("Handheld_Text_11", resourceCulture);
            }
        }
        
        public static string Handheld_Text_12 {
            get {
                return ResourceManager.GetString("Handheld_Text_12", resourceCulture);
            }
        }
        
        public static string Handheld_Text_13 {
            get {
                return ResourceManager.GetString("Handheld_Text_13", resourceCulture);
            }
        }
        
        public static string Handheld_Text_14 {
            get {
                return ResourceManager.GetString("Handheld_Text_14", resourceCulture);
            }
        }
        
        public static string Handheld_Text_15 {
            get {
                return ResourceManager.GetString("Handheld_Text_15", resourceCulture);
            }
        }
        
        public static string Handheld_Text_16 {
            get {
                return ResourceManager.GetString("Handheld_Text_16", resourceCulture);
            }
        }
        
        public static string Handheld_Text_17 {
            get {
                return ResourceManager.GetString("Handheld_Text_17", resourceCulture);
            }
        }
        
        public static string Handheld_Text_18 {
            get {
                return ResourceManager.GetString("Handheld_Text_18", resourceCulture);
            }
        }
        
        public static string Handheld_Text_19 {
            get {
                return ResourceManager.GetString("Handheld_Text_19", resourceCulture);
            }
        }
        
        public static string Handheld_Text_20 {
            get {
                return ResourceManager.GetString("Handheld_Text_20", resourceCulture);
            }
        }
        
        public static string Handheld_Text_21 {
            get {
                return ResourceManager.GetString("Handheld_Text_21", resourceCulture);
            }
        }
        
        public static string Handheld_Text_22 {
            get {
                return ResourceManager.GetString("Handheld_Text_22", resourceCulture);
            }
        }
        
        public static string Handheld_Text_23 {
            get {
                return ResourceManager.GetString("Handheld_Text_23", resourceCulture);
            }
        }
        
        public static string Handheld_Text_24 {
            get {
                return ResourceManager.GetString("Handheld_Text_24", resourceCulture);
            }
        }
        
        public static string Handheld_Text_25 {
            get {
                return ResourceManager.GetString("Handheld_Text_25", resourceCulture);
            }
        }
        
        public static string Handheld_Text_26 {
            get {
                return ResourceManager.GetString("Handheld_Text_26", resourceCulture);
            }
        }
        
        public static string Handheld_Text_27 {
            get {
                return ResourceManager.GetString("Handheld_Text_27", resourceCulture);
            }
        }
        
        public static string Handheld_Text_28 {
            get {
                return ResourceManager.GetString("Handheld_Text_28", resourceCulture);
            }
        }
        
        public static string Handheld_Text_29 {
            get {
                return ResourceManager.GetString("Handheld_Text_29", resourceCulture);
            }
        }
        
        public static string Handheld_Text_30 {
            get {
                return ResourceManager.GetString("Handheld_Text_30", resourceCulture);
            }
        }
        
        public static string Handheld_Text_31 {
            get {
                return ResourceManager.GetString("Handheld_Text_31", resourceCulture);
            }
        }
        
        public static string Handheld_Text_32 {
            get {
                return ResourceManager.GetString("Handheld_Text_32", resourceCulture);
            }
        }
        
        public static string Handheld_Text_33 {
            get {
                return ResourceManager.GetString("Handheld_Text_33", resourceCulture);
            }
        }
        
        public static string Handheld_Text_34 {
            get {
                return ResourceManager.GetString("Handheld_Text_34", resourceCulture);
            }
        }
        
        public static string Handheld_Text_35 {
            get {
                return ResourceManager.GetString("Handheld_Text_35", resourceCulture);
            }
        }
        
        public static string Handheld_Text_36 {
            get {
                return ResourceManager.GetString("Handheld_Text_36", resourceCulture);
            }
        }
        
        public static string Handheld_Text_37 {
            get {
                return ResourceManager.GetString("Handheld_Text_37", resourceCulture);
            }
        }
        
        public static string Handheld_Text_38 {
            get {
                return ResourceManager.GetString("Handheld_Text_38", resourceCulture);
            }
        }
        
        public static string Handheld_Text_39 {
            get {
                return ResourceManager.GetString("Handheld_Text_39", resourceCulture);
            }
        }
        
        public static string Handheld_Text_40 {
            get {
                return ResourceManager.GetString("Handheld_Text_40", resourceCulture);
            }
        }
        
        public static string Handheld_Text_41 {
            get {
                return ResourceManager.GetString("Handheld_Text_41", resourceCulture);
            }
        }
        
        public static string Handheld_Text_42 {
            get {
                return ResourceManager.GetString("Handheld_Text_42", resourceCulture);
            }
        }
        
        public static string Handheld_Text_43 {
            get {
                return ResourceManager.GetString("Handheld_Text_43", resourceCulture);
            }
        }
        
        public static string Handheld_Text_44 {
            get {
                return ResourceManager.GetString("Handheld_Text_44", resourceCulture);
            }
        }
        
        public static string Handheld_Text_45 {
            get {
                return ResourceManager.GetString("Handheld_Text_45", resourceCulture);
            }
        }
        
        public static string Handheld_Text_46 {
            get {
                return ResourceManager.GetString("Handheld_Text_46", resourceCulture);
            }
        }
        
        public static string Handheld_Text_47 {
            get {
                return ResourceManager.GetString("Handheld_Text_47", resourceCulture);
            }
        }
        
        public static string Handheld_Text_48 {
            get {
                return ResourceManager.GetString("Handheld_Text_48", resourceCulture);
            }
        }
        
        public static string Handheld_Text_49 {
            get {
                return ResourceManager.GetString("Handheld_Text_49", resourceCulture);
            }
        }
        
        public static string Handheld_Text_50 {
            get {
                return ResourceManager.GetString("Handheld_Text_50", resourceCulture);
            }
        }
        
        public static string Handheld_Text_51 {
            get {
                return ResourceManager.GetString("Handheld_Text_51", resourceCulture);
            }
        }
        
        public static string Handheld_Text_52 {
            get {
                return ResourceManager.GetString("Handheld_Text_52", resourceCulture);
            }
        }
        
        public static string Handheld_Text_53 {
            get {
                return ResourceManager.GetString("Handheld_Text_53", resourceCulture);
            }
        }
        
        public static string Handheld_Text_54 {
            get {
                return ResourceManager.GetString("Handheld_Text_54", resourceCulture);
            }
        }
        
        public static string Handheld_Text_55 {
            get {
                return ResourceManager.GetString("Handheld_Text_55", resourceCulture);
            }
        }
        
        public static string Handheld_Text_56 {
            get {
                return ResourceManager.GetString("Handheld_Text_56", resourceCulture);
            }
        }
        
        public static string Handheld_Text_57 {
            get {
                return ResourceManager.GetString("Handheld_Text_57", resourceCulture);
            }
        }
        
        public static string Handheld_Text_58 {
            get {
                return ResourceManager.GetString("Handheld_Text_58", resourceCulture);
            }
        }
        
        public static string Handheld_Text_59 {
            get {
                return ResourceManager.GetString("Handheld_Text_59", resourceCulture);
            }
        }
        
        public static string Handheld_Text_60 {
            get {
                return ResourceManager.GetString("Handheld_Text_60", resourceCulture);
            }
        }
        
        public static string Handheld_Text_61 {
            get {
                return ResourceManager.GetString("Handheld_Text_61", resourceCulture);
            }
        }
        
        public static string Handheld_Text_62 {
            get {
                return ResourceManager.GetString("Handheld_Text_62", resourceCulture);
            }
        }
        
        public static string Handheld_Text_63 {
            get {
                return ResourceManager.GetString("Handheld_Text_63", resourceCulture);
            }
        }
        
        public static string HandheldPairingView {
            get {
                return ResourceManager.GetString("HandheldPairingView", resourceCulture);
            }
        }
        
        public static string Hidden {
            get {
                return ResourceManager.GetString("Hidden", resourceCulture);
            }
        }
        
        public static string HomeView {
            get {
                return ResourceManager.GetString("HomeView", resourceCulture);
            }
        }
        
        public static string i2c {
            get {
                return ResourceManager.GetString("i2c", resourceCulture);
            }
        }
        
        public static string IDAL_OP_OPERATOR_ABOUT_TO_EXPIRE {
            get {
                return ResourceManager.GetString("IDAL_OP_OPERATOR_ABOUT_TO_EXPIRE", resourceCulture);
            }
        }
        
        public static string IDAL_OP_OPERATOR_ABOUT_TO_EXPIRE_ACTION {
            get {
                return ResourceManager.GetString("IDAL_OP_OPERATOR_ABOUT_TO_EXPIRE_ACTION", resourceCulture);
            }
        }
        
        public static string IDAL_OP_OPERATOR_ABOUT_TO_EXPIRE_DETAILS {
            get {
                return ResourceManager.GetString("IDAL_OP_OPERATOR_ABOUT_TO_EXPIRE_DETAILS", resourceCulture);
            }
        }
        
        public static string IDAL_OP_OPERATOR_ABOUT_TO_EXPIRE_SUBTEXT {
            get {
                return ResourceManager.GetString("IDAL_OP_OPERATOR_ABOUT_TO_EXPIRE_SUBTEXT", resourceCulture);
            }
        }
        
        public static string IDAL_OP_OPERATOR_EXPIRED {
            get {
                return ResourceManager.GetString("IDAL_OP_OPERATOR_EXPIRED", resourceCulture);
            }
        }
        
        public static string IDAL_OP_OPERATOR_EXPIRED_ACTION {
            get {
                return ResourceManager.GetString("IDAL_OP_OPERATOR_EXPIRED_ACTION", resourceCulture);
            }
        }
        
        public static string IDAL_OP_OPERATOR_EXPIRED_DETAILS {
            get {
                return ResourceManager.GetString("IDAL_OP_OPERATOR_EXPIRED_DETAILS", resourceCulture);
            }
        }
        
        public static string IDAL_OP_OPERATOR_EXPIRED_SUBTEXT {
            get {
                return ResourceManager.GetString("IDAL_OP_OPERATOR_EXPIRED_SUBTEXT", resourceCulture);
            }
        }
        
        public static string IDAL_OP_SOFTWARE_UPDATE_AVAILABLE {
            get {
                return ResourceManager.GetString("IDAL_OP_SOFTWARE_UPDATE_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDAL_OP_SOFTWARE_UPDATE_AVAILABLE_ACTION {
            get {
                return ResourceManager.GetString("IDAL_OP_SOFTWARE_UPDATE_AVAILABLE_ACTION", resourceCulture);
            }
        }
        
        public static string IDAL_OP_SOFTWARE_UPDATE_AVAILABLE_DETAILS {
            get {
                return ResourceManager.GetString("IDAL_OP_SOFTWARE_UPDATE_AVAILABLE_DETAILS", resourceCulture);
            }
        }
        
        public static string IDAL_OP_SOFTWARE_UPDATE_AVAILABLE_SUBTEXT {
            get {
                return ResourceManager.GetString("IDAL_OP_SOFTWARE_UPDATE_AVAILABLE_SUBTEXT", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_ALERTS_EXPORTED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_ALERTS_EXPORTED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_ANALYTERANGE_ADDED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_ANALYTERANGE_ADDED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_ANALYTERANGE_CHANGED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_ANALYTERANGE_CHANGED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_ANALYTERANGE_DELETED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_ANALYTERANGE_DELETED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_CARTRIDGELOT_EXPORTED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_CARTRIDGELOT_EXPORTED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_CARTRIDGELOT_IMPORTED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_CARTRIDGELOT_IMPORTED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_CONFIG_MODIFIED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_CONFIG_MODIFIED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_CONFIGPROFILE_MODIFIED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_CONFIGPROFILE_MODIFIED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_OPERATIONLOG_EXPORTED {
            get {
            return ResourceManager.GetString("IDOL_AUDIT_OPERATIONLOG_EXPORTED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_OPERATORS_EXPORTED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_OPERATORS_EXPORTED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_OPERATORS_IMPORTED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_OPERATORS_IMPORTED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_PANEL_ADDED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_PANEL_ADDED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_PANEL_CHANGED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_PANEL_CHANGED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_PANEL_DELETED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_PANEL_DELETED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_PTDATA_DELETED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_PTDATA_DELETED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_QC_ANALYTELIST_CREATED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_QC_ANALYTELIST_CREATED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_QC_ANALYTELIST_MODIFIED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_QC_ANALYTELIST_MODIFIED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_QC_FILE_CREATED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_QC_FILE_CREATED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_QC_FILE_DELETED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_QC_FILE_DELETED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_QC_FILE_MODIFIED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_QC_FILE_MODIFIED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_QC_FILE_STATUS_CHANGED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_QC_FILE_STATUS_CHANGED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_QC_VIAL_CREATED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_QC_VIAL_CREATED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_QC_VIAL_DELETED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_QC_VIAL_DELETED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_QC_VIAL_MODIFIED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_QC_VIAL_MODIFIED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_QC_WESTGARDRULES_CREATED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_QC_WESTGARDRULES_CREATED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_QC_WESTGARDRULES_MODIFIED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_QC_WESTGARDRULES_MODIFIED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_READONLY_CONFIGURATION_FILE_MODIFIED {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_READONLY_CONFIGURATION_FILE_MODIFIED", resourceCulture);
            }
        }
        
        public static string IDOL_AUDIT_SCAN_EXPIRED_QC_FILE {
            get {
                return ResourceManager.GetString("IDOL_AUDIT_SCAN_EXPIRED_QC_FILE", resourceCulture);
            }
        }
        
        public static string IDOL_BEERR_GENERIC_ERROR {
            get {
                return ResourceManager.GetString("IDOL_BEERR_GENERIC_ERROR", resourceCulture);
            }
        }
        
        public static string IDOL_BEEVENT_DEVICE_INITIALIZATION_DONE {
            get {
                return ResourceManager.GetString("IDOL_BEEVENT_DEVICE_INITIALIZATION_DONE", resourceCulture);
            }
        }
        
        public static string IDOL_BEEVENT_DEVICE_INITIALIZATION_FAILED {
            get {
                return ResourceManager.GetString("IDOL_BEEVENT_DEVICE_INITIALIZATION_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_BEEVENT_DEVICE_USAGE_UPDATED {
            get {
                return ResourceManager.GetString("IDOL_BEEVENT_DEVICE_USAGE_UPDATED", resourceCulture);
            }
        }
        
        public static string IDOL_BEEVENT_HW_INITIALIZATION_DONE {
            get {
                return ResourceManager.GetString("IDOL_BEEVENT_HW_INITIALIZATION_DONE", resourceCulture);
            }
        }
        
        public static string IDOL_BEEVENT_HW_INITIALIZATION_FAILED {
            get {
                return ResourceManager.GetString("IDOL_BEEVENT_HW_INITIALIZATION_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_CM_ERROR_FOLDER_CREATION {
            get {
                return ResourceManager.GetString("IDOL_CM_ERROR_FOLDER_CREATION", resourceCulture);
            }
        }
        
        public static string IDOL_CM_ERROR_INITIALIZATION {
            get {
                return ResourceManager.GetString("IDOL_CM_ERROR_INITIALIZATION", resourceCulture);
            }
        }
        
        public static string IDOL_CM_EVENT_INITIALIZATION_COMPLETE {
            get {
                return ResourceManager.GetString("IDOL_CM_EVENT_INITIALIZATION_COMPLETE", resourceCulture);
            }
        }
        
        public static string IDOL_CMERR_GENERIC_ERROR {
            get {
                return ResourceManager.GetString("IDOL_CMERR_GENERIC_ERROR", resourceCulture);
            }
        }
        
        public static string IDOL_FEERR_COMMUNICATOR_ERROR {
            get {
                return ResourceManager.GetString("IDOL_FEERR_COMMUNICATOR_ERROR", resourceCulture);
            }
        }
        
        public static string IDOL_FEERROR_CARTRIDGELOT_EXPORT_FAILED {
            get {
                return ResourceManager.GetString("IDOL_FEERROR_CARTRIDGELOT_EXPORT_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_FEERROR_CARTRIDGELOTS_IMPORT_FAILED {
            get {
                return ResourceManager.GetString("IDOL_FEERROR_CARTRIDGELOTS_IMPORT_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_FEERROR_OPERATIONLOG_EXPORT_FAILED {
            get {
                return ResourceManager.GetString("IDOL_FEERROR_OPERATIONLOG_EXPORT_FAILED", resourceCulture);
            }
        }
    }
}
