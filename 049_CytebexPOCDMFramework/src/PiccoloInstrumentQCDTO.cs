/*
 * Instrument QC results in two levels. Level 1 holds eight IQC readings, and level 2 holds a PRE
 * reading plus nine wavelength readings from 340 nm to 630 nm. Each level has its own reference
 * range text. Every reading is an IQCInfo carrying a name, value, type and order.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class PiccoloInstrumentQCDTO
    {
        public IQCInfo Level1_IQC1 {get;set;}    
        public IQCInfo Level1_IQC2 {get;set;}    
        public IQCInfo Level1_IQC3 {get;set;}    
        public IQCInfo Level1_IQC4 {get;set;}    
        public IQCInfo Level1_IQC5 {get;set;}    
        public IQCInfo Level1_IQC6 {get;set;}    
        public IQCInfo Level1_IQC7 {get;set;}    
        public IQCInfo Level1_IQC8 {get;set;}    
        public String Level1_RefRange {get;set;}

        public IQCInfo Level2_PRE {get;set;}    
        public IQCInfo Level2_340nm {get;set;}    
        public IQCInfo Level2_405nm {get;set;}    
        public IQCInfo Level2_467nm {get;set;}    
        public IQCInfo Level2_500nm {get;set;}    
        public IQCInfo Level2_515nm {get;set;}    
        public IQCInfo Level2_550nm {get;set;}    
        public IQCInfo Level2_600nm {get;set;}   
        public IQCInfo Level2_630nm {get;set;}    
        public string Level2_RefRange { get; set; }
    }
    
    public class IQCInfo
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Order lets a consumer sort readings collected from the fixed properties above, which
        /// have no sequence of their own once gathered into a list.
        /// </summary>
        public int Order {get;set;}
    }

}
