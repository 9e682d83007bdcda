/*
 * Defines the form control kinds, numeric codes for operator fields, and a named UI item holding a
 * jagged array of string key-value rows. SetKeyValues copies each inner list into its own array
 * and replaces any earlier content. KeyValueArray exposes that array directly and stays null until
 * it is set.
 */
using System.Collections.Generic;
using System.Linq;
using Framework = Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public enum FormItemType
    {
        select = 0,
        text = 1,
        label = 2,
        checkbox = 3,
        radiobox = 4,
        button = 5,       
    }

    /// <summary>
    /// Explicit byte values 0 to 19 keep each field's code fixed whatever the declaration order.
    /// </summary>
    public enum OperatorField : byte
    {
        ObjectID=0,
        FirstName=1,
        LastName=2,
        MiddleName=3,
        HomePhone=4,
        CellPhone=5,
        WorkPhone=6,
        Email=7,
        HomeLocation=8,
        WorkLocation=9,
        NewOperatorID=10,
        InterfaceID=11,
        Role=12,
        OperatorManager=13,
        IsManager=14,
        Password=15,
        NewOperatorExpirationDate=16,
        NewOperatorDeviceModel=17,
        NewOperatorComment=18,
        CertificateInfo=19
    }

    public class UIItem
    {
        public string Name { get; set; }
        protected string[][] _KeyValue = null;
        public string[][] KeyValueArray 
        {
            get
            {
                return _KeyValue;
            }
        }

        public void SetKeyValues(List<List<string>> keyValues)
        {
            // Sized by the outer count, so an empty list yields an empty array rather than null;
            // [[a,b],[c]] becomes rows of length 2 and 1.
            _KeyValue = new string[keyValues.Count<List<string>>()][];
            int i = 0;
            foreach (var item in keyValues)
            {
                _KeyValue[i++] = item.ToArray();
            }
        }
    }
}
