namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Element and attribute names expected in the mapping XML file; renaming one here requires the
    /// same change in the file.
    /// </summary>
    public class ASTMMapperConfig
    {
        // the mapping file will be change to slim version
        public const string MappingFileName = "ASTMMappingTableNew.xml";

        //The root element name in the ASTM message mapping table
        public const string MapFile_RootElement = "MappingTable";

        /// <summary>
        /// Must match the namespace of the record classes because DOName values are resolved into
        /// it by reflection.
        /// </summary>
        public const string MapperDTO_NameSpace = "Cytebex.POC.Common.ASTMDeviceBaseConnector";
        public const string MapFile_XMLElement = "XMLElement";
        public const string MapFile_MappingItem = "MappingItem";
        public const string MapFile_SubItem = "SubItem";

        public const string MapFile_Att_Name = "Name";
        public const string MapFile_Att_PosIndex = "PosIndex";
        public const string MapFile_Att_RequiredField = "RequiredField";
        public const string MapFile_Att_DOName = "DOName";
        public const string MapFile_Att_DOProperty = "DOProperty";
        public const string MapFile_Att_HasRepeatValue = "HasRepeatValue";
        public const string MapFile_Att_HasMultipleComponent = "HasMultipleComponent";
        public const string MapFile_Att_IsDateTime = "IsDateTime";
        public const string MapFile_Att_IsDate = "IsDate";
        public const string MapFile_Att_DocId = "DocId";
        /// <summary>
        /// Flag attributes only count as set when their value is exactly lower-case "true".
        /// </summary>
        public const string MapFile_Val_true = "true";
        public const string MapFile_Val_false = "false";
    }

    #region ASIC Record name
    /// <summary>
    /// Used ASTM Records
    /// </summary>
    public class ASTMRecordType
    {
        // ASIC : H 
        public const string HeaderRecordID = "H";
        // ASIC : P
        public const string PatientRecordID = "P";
        // ASIC : O 
        public const string TestOrderRecordID = "O";
        // ASIC : R 
        public const string ResultRecordID = "R";
        // ASIC : C   
        public const string CommentRecordID = "C";
        // ASIC : Q    
        public const string RequestRecordID = "Q";
        // ASIC : S    
        public const string ScientificRecordID = "S";
        // ASIC : M 
        public const string ManufacturerRecordID = "M";
        // ASIC : L  
        public const string TerminationRecordID = "L";
    }
    #endregion

}
