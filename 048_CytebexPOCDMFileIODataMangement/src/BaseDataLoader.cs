/*
 * Turns the parsed rows of a file entity into domain objects by reflection and saves the ones that
 * are new. Load walks ContentData and builds one object per non-blank row, matching each cell to
 * the header at the same index. A cell either becomes a referenced object resolved through its
 * header, or text converted by the target property's type name: numbers, Guid, dates (including
 * relative day offsets), bool, byte or string. Built objects are marked New, CheckLoaded drops
 * those whose SequenceNum already exists in storage, and the rest go to the shared DataAccessor in
 * one SaveChanges call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Reflection;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;


namespace Cytebex.POC.DM.FileIODataMangement
{
    public class BaseDataLoader : IDataLoader
    {
        /// <summary>
        /// The base version returns an empty list; a derived loader overrides it to supply its own
        /// result.
        /// </summary>
        public virtual List<string> ExcelLoad(FileEntity entity)
        {
            return new List<string>();
        }
        /// <summary>
        /// Expects entity.ContentData to be non-null. Returns the number of rows turned into
        /// objects, a count that includes objects CheckLoaded later drops as already stored;
        /// returns 0 when there is no content or when nothing new is left to save.
        /// </summary>
        public virtual int Load(FileEntity entity)
        {
            if (entity.ContentData.Count == 0)
            {
                return 0;
            }

            DataAccessor accessor = DataAccessor.GetInstance();
            // The entity is initialized with the accessor before the loop calls CreateObject and
            // reads Headers.
            entity.Initialize(accessor);
            string attrValue = null;
            int rowCount = 0;

            List<BaseDO> objectList = new List<BaseDO>();
            foreach (List<string> lineData in entity.ContentData)
            {
                if (lineData == null)
                {
                    continue;
                }

                // A row made of a single empty cell counts as a blank line, so no object is
                // created for it.
                if (lineData.Count == 1 && lineData[0].Equals(""))
                {
                    continue;
                }

                BaseDO objectInstance = entity.CreateObject();
                int headerLength = entity.Headers.Length;
                int dataLength = lineData.Count;
                // Cells are paired with headers by position. Surplus cells are ignored: with 5
                // headers and 7 cells, cells 5 and 6 are dropped. A short row leaves the remaining
                // properties at their defaults.
                for (int i = 0; i < dataLength; i++)
                {
                    if (i >= headerLength)
                    {
                        break;
                    }

                    string header = entity.Headers[i].Name;
                    attrValue = lineData[i];

                    #region data clean
                    // The NULL test runs before trimming, so only an untrimmed "NULL", in any
                    // letter case, is cleared. " NULL" fails the test and is trimmed to "NULL".
                    if (attrValue != null && attrValue.ToUpper().Equals("NULL"))
                        attrValue = "";
                    if (!string.IsNullOrEmpty(attrValue))
                        attrValue = attrValue.Trim();
                    #endregion

                    PropertyInfo attrInfo = null;

                    // Reference columns do no text conversion: the header's GetColumObject
                    // resolves the cell text to an object, and that object is assigned to the
                    // property as it is.
                    if (entity.Headers[i].IsRefernceCol())
                    {
                        string tmpProperty = header;
                        #region special handling
                        // Two headers are renamed to reach their properties: QCLevel becomes
                        // QCLevelRef and Alert becomes DMAlert. When no property has the new name,
                        // the lookup falls back to the header as written.
                        if (header.Equals("QCLevel"))
                            header += "Ref";
                        if (header.Equals("Alert"))
                            header = "DMAlert";
                        var referencedObject = entity.Headers[i].GetColObject(attrValue);

                        PropertyInfo property = objectInstance.GetType().GetProperty(header);
                        if (property == null)
                        {
                            property = objectInstance.GetType().GetProperty(tmpProperty);
                        }
                        property.SetValue(objectInstance, referencedObject, null);
                        #endregion
                    }
                    else
                    {
                        #region Automatic load logic
                        ///PropertyInfo: Discovers the attributes of a property and provides access to property metadata.
                        attrInfo = objectInstance.GetType().GetProperty(header);
                        // The branch is chosen by a substring of the property type's full name.
                        // Nullable forms therefore match too, since
                        // System.Nullable`1[[System.Int32...]] contains "Int32".
                        if (attrInfo.PropertyType.FullName.Contains("Int32"))
                        {
                            // An empty cell skips the SetValue call, so the property keeps
                            // whatever CreateObject gave it. The Int16, Int64 and Decimal branches
                            // behave the same way.
                            int attrValueInt = 0;
                            if (!string.IsNullOrEmpty(attrValue))
                            {
                                attrValueInt = int.Parse(attrValue);
                                objectInstance.GetType().GetProperty(header).SetValue(objectInstance, attrValueInt, null);
                            }
                        }
                        else if (attrInfo.PropertyType.FullName.Contains("Int16"))
                        {
                            var attrValueInt = Convert.ToInt16(0);
                            if (!string.IsNullOrEmpty(attrValue))
                            {
                                attrValueInt = Convert.ToInt16(attrValue);
                                objectInstance.GetType().GetProperty(header).SetValue(objectInstance, attrValueInt, null);
                            }
                        }

                        else if (attrInfo.PropertyType.FullName.Contains("Int64"))
                        {
                            long attrValueInt = 0;
                            if (!string.IsNullOrEmpty(attrValue))
                            {
                                attrValueInt = long.Parse(attrValue);
                                objectInstance.GetType().GetProperty(header).SetValue(objectInstance, attrValueInt, null);
                            }
                        }
                        else if (attrInfo.PropertyType.FullName.Contains("Decimal"))
                        {
                            decimal attrValueInt = default(Decimal);
                            if (!string.IsNullOrEmpty(attrValue))
                            {
                                attrValueInt = decimal.Parse(attrValue);
                                objectInstance.GetType().GetProperty(header).SetValue(objectInstance, attrValueInt, null);
                            }
                        }
                        else if (attrInfo.PropertyType.FullName.Contains("Guid"))
                        {
                            // Unlike the numeric branches, an empty cell here still assigns a
                            // value: it stores Guid.Empty explicitly.
                            Guid attrValueGuid = Guid.Empty;
                            if (!attrValue.Equals(""))
                            {
                                attrValueGuid = Guid.Parse(attrValue);
                            }
                            objectInstance.GetType().GetProperty(header).SetValue(objectInstance, attrValueGuid, null);
                        }
                        else if (attrInfo.PropertyType.FullName.Contains("DateTime"))
                        {
                            // An empty cell leaves the date property unset. A property of type
                            // DateTimeOffset also lands in this branch, because "DateTimeOffset"
                            // contains "DateTime".
                            if (!string.IsNullOrEmpty(attrValue))
                            {
                                char[] date_delimiters = { ' ' };
                                // The first space separates date from time. "YYYY-MM-DD HH:MM"
                                // gives date "YYYY-MM-DD" and time "HH:MM", while a value without
                                // a space has no time part.
                                string[] tmp = attrValue.Split(date_delimiters);

                                string date = null;
                                string time = null;
                                if (tmp.Length > 1)
                                {
                                    date = tmp[0];
                                    time = tmp[1];
                                }
                                else
                                {
                                    date = tmp[0];
                                }

                                char[] d2 = { '-', ' ', '/' };
                                // Relative forms such as "0", "-3" or "+7" are tried first. Only
                                // when they don't match is the date split on '-', ' ' or '/'.
                                System.DateTime? dtt = _ParseRelativeDate(date);
                                string[] dateParts = null;
                                if (!dtt.HasValue)
                                {
                                    dateParts = date.Split(d2);
                                }
                                int year = 0;
                                int month = 0;
                                int day = 0;
                                if (dtt.HasValue)
                                {
                                    year = dtt.Value.Year;
                                    month = dtt.Value.Month;
                                    day = dtt.Value.Day;
                                }
                                else if (date.Contains('-'))
                                {
                                    year = int.Parse(dateParts[0]);
                                    month = int.Parse(dateParts[1]);
                                    day = int.Parse(dateParts[2]);
                                }
                                else
                                {
                                    year = int.Parse(dateParts[2]);
                                    month = int.Parse(dateParts[0]);
                                    day = int.Parse(dateParts[1]);
                                }
                                char[] t2 = { ':' };
                                string[] timeParts = null;
                                if (!string.IsNullOrEmpty(time))
                                {
                                    timeParts = time.Split(t2);
                                }
                                // The DateTime.Now starting value is always replaced by one of the
                                // two constructors below.
                                DateTime dt = DateTime.Now;
                                // A time is applied when it has minutes or a non-zero hour, so
                                // 00:30 keeps its minutes; seconds are always 0.
                                if (timeParts != null && (int.Parse(timeParts[0]) != 0 || timeParts.Length > 1))
                                {
                                    var second = 0;
                                    dt = new DateTime(year, month, day, int.Parse(timeParts[0]), int.Parse(timeParts[1]), second);
                                }
                                else
                                {
                                    dt = new DateTime(year, month, day);
                                }
                                // The value is labelled UTC without any conversion, so the clock
                                // digits from the file are kept. Casting a UTC-kind DateTime to
                                // DateTimeOffset then yields an offset of zero.
                                dt = DateTime.SpecifyKind(dt, DateTimeKind.Utc);
                                var dto = (DateTimeOffset)dt;

                                Type clazz = objectInstance.GetType();
                                clazz.ToString();
                                PropertyInfo attr = clazz.GetProperty(header);
                                string type = attr.PropertyType.FullName;

                                // DateTimeOffset properties receive dto and plain DateTime
                                // properties receive dt.
                                if (type.Contains("Offset"))
                                {
                                    clazz.GetProperty(header).SetValue(objectInstance, dto, null);
                                }
                                else
                                {
                                    clazz.GetProperty(header).SetValue(objectInstance, dt, null);
                                }
                            }
                        }
                        else if (attrInfo.PropertyType.FullName.Contains("Bool"))
                        {
                            // Only "TRUE" (in any letter case) or "1" gives true. Any other text,
                            // including an empty cell, sets false, and the property is always
                            // assigned.
                            bool attrValueBool = false;
                            if (attrValue.ToUpper().Equals("TRUE"))
                            {
                                attrValueBool = true;
                            }
                            else if (attrValue.Equals("1"))
                            {
                                attrValueBool = true;
                            }
                            objectInstance.GetType().GetProperty(header).SetValue(objectInstance, attrValueBool, null);
                        }
                        else if (attrInfo.PropertyType.FullName.Contains("Byte"))
                        {
                            // An empty cell is stored as 0, so a byte property is always assigned.
                            if (attrValue.Equals(""))
                            {
                                attrValue = "0";
                            }
                            byte attrValueByte = Convert.ToByte(attrValue);
                            objectInstance.GetType().GetProperty(header).SetValue(objectInstance, attrValueByte, null);
                        }
                        else
                        {
                            // Every remaining type is treated as a string. Empty cells are left
                            // unset, and non-empty text goes through ParseStringWithDoubleQuotes,
                            // which returns it unchanged.
                            if (!string.IsNullOrEmpty(attrValue))
                            {
                                string cal = ParseStringWithDoubleQuotes(attrValue);
                                objectInstance.GetType().GetProperty(header).SetValue(objectInstance, cal, null);
                            }
                        }
                        #endregion
                    }
                }

                // Every built object is flagged New before it is collected for the batch save.
                objectInstance.SetState(DOState.New, true);
                rowCount++;
                objectList.Add(objectInstance);

            }
            {
                // Rows that already exist in storage are filtered out before saving. If nothing
                // remains, Load returns 0 and SaveChanges is not called.
                var checkedObjectList = CheckLoaded(entity, objectList);

                if (checkedObjectList.Count == 0)
                    return 0;
                accessor.SaveChanges(checkedObjectList);
                return rowCount;
            }
        }

        /// <summary>
        /// "0" maps to now, "-n" to n days before now and "+n" to n days after now, so "-3" gives
        /// now.AddDays(-3). Any other text returns null, and the caller then parses an absolute
        /// date. The caller keeps only year, month and day from the result.
        /// </summary>
        private DateTime? _ParseRelativeDate(string dtt)
        {
            if (dtt == "0")
            {
                return DateTime.Now;
            }
            else if (dtt.StartsWith("-"))
            {
                DateTime now = DateTime.Now;
                string str = dtt.Substring(1);
                int n = int.Parse(str);
                n = (-n);
                DateTime t2 = now.AddDays(n);
                return t2;
            }
            else if (dtt.StartsWith("+"))
            {
                DateTime now = DateTime.Now;
                string str = dtt.Substring(1);
                int n = int.Parse(str);
                DateTime t2 = now.AddDays(n);
                return t2;
            }

            return null;
        }

        /// <summary>
        /// A protected hook that returns its input as it is; Load passes every non-empty string
        /// value through it.
        /// </summary>
        protected string ParseStringWithDoubleQuotes(string input)
        {
            return input;
        }

        /// <summary>
        /// Loads every stored object of the type named by MetaInfoData.ObjectBaseName and puts
        /// their SequenceNum values in a set. Only input objects whose SequenceNum is not in that
        /// set are kept, so stored {A,B} with input {B,C} returns [C]. Duplicates inside the input
        /// itself are not removed. When nothing is stored, the input list is returned as it is.
        /// </summary>
        protected List<BaseDO> CheckLoaded(FileEntity entity, List<BaseDO> inputObjectList)
        {
            List<List<string>> oldLineData = new List<List<string>>();

            // A throwaway instance is created here only to obtain its runtime Type for the storage
            // query.
            Type objectType = ConfigHelper.CreateDO(entity.MetaInfoData.ObjectBaseName).GetType();
            var accessor = DataAccessor.GetInstance();
            List<BaseDO> objectList = accessor.LoadObjectSetByDOType(objectType);

            if (objectList == null || objectList.Count == 0)
                return inputObjectList;

            SortedSet<Guid> repeatedSet = new SortedSet<Guid>();

            foreach (BaseDO obj in objectList)
            {
                repeatedSet.Add(obj.SequenceNum);
            }

            {
                var repeatedObjectList = new List<BaseDO>();

                foreach (BaseDO obj in inputObjectList)
                {
                    if (!repeatedSet.Contains(obj.SequenceNum))
                        repeatedObjectList.Add(obj);
                }
                return repeatedObjectList;
            }
        }
    }
}
