/*
 * Attaches one flag to one test item, with an acknowledged marker and a creation time. Both keys
 * are public non-nullable longs that read 0 until set. Each key clears its loaded object when
 * changed to a value that differs from that object's ID. Only Flag is a DataMember, so under
 * DataContractSerializer the keys, CreateTime, Acknowledged and TestItem are not written.
 */
namespace Cytebex.POC.Framework
{
using System;
using System.Runtime.Serialization;

[DataContract]
public class TestItemFlagDO : BaseDO
{
    public virtual long FlagPKID {
        get
        {
            return _flagPKID;
        }
        set
        {
            if (_flagPKID != value)
            {
                if (Flag != null && Flag.ID != value)
                {
                    Flag = null;
                }
                _flagPKID = value;
            }
        }
    }
    private long _flagPKID;
    public virtual long TestItemPKID {
        get
        {
            return _testItemPKID;
        }
        set
        {
            if (_testItemPKID != value)
            {
                if (TestItem != null && TestItem.ID != value)
                {
                    TestItem = null;
                }
                _testItemPKID = value;
            }
        }
    }
    private long _testItemPKID;
    public virtual Nullable<System.DateTimeOffset> CreateTime {
        get;
        set;
    }
    public virtual Nullable<bool> Acknowledged {
        get;
        set;
    }

    private FlagDO _flag;
    private TestItemDO _testItem;
    [DataMember]
    public virtual FlagDO Flag
    {
        get
        {
            return _flag;
        }
        set
        {
            if (!object.ReferenceEquals(_flag, value))
            {
                _flag = value;
            }
        }

    }

    /// <summary>
    /// Setting TestItem does not add this flag to the item's TestItemFlags and does not change
    /// TestItemPKID.
    /// </summary>
    public virtual TestItemDO TestItem
    {
        get
        {
            return _testItem;
        }
        set
        {
            if (!object.ReferenceEquals(_testItem, value))
            {
                _testItem = value;
            }
        }

    }
}

}
