/*
 * Renders an object's readable public properties as text lines for logging. ListOfObjectProperties
 * writes one "Name: value" line per property using ToString, or a null marker. For each value that
 * is a collection it also lists the non-indexer properties of each non-null element, and one
 * further level when an element is itself a collection. DisplayObjectProperties joins those lines
 * with CRLF, and the whole output is framed by two separator lines.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Cytebex.POC.Common.ClientComm
{
    public static class ReflectionHelper
    {
        public static string DisplayObjectProperties(object o)
        {
            List<string> listOfProperties = ListOfObjectProperties(o);
            var stringBuilder = new StringBuilder();

            foreach (var property in listOfProperties)
            {
                stringBuilder.Append(property);
                // Every line, including the closing separator, ends with CRLF.
                stringBuilder.Append("\r\n");
            }

            return stringBuilder.ToString();
        }

        public static List<string> ListOfObjectProperties(object o)
        {
            var list = new List<string>();
            var sb = new StringBuilder();

            // The object must not be null, since GetType is called on it directly.
            System.Type t = o.GetType();
            list.Add("=================================");
            list.Add("Message Type: " + t.FullName);
            foreach (var pi in t.GetProperties())
            {
                if (pi.CanRead)
                {
                    var v = pi.GetValue(o, null);
                    if (v != null)
                    {
                        // The collection itself is listed first by its ToString; a List<string>
                        // property named Items gives "Items:
                        // System.Collections.Generic.List`1[System.String]", then one "Length: n"
                        // line per string element.
                        list.Add(pi.Name + ": " + v.ToString());
                        if (v is ICollection)
                        {
                            var collection = v as ICollection;
                            foreach (var item in collection)
                            {
                                if (item == null) continue;
                                foreach (var subPI in item.GetType().GetProperties())
                                {
                                    // Indexers such as string's Chars are skipped because GetValue
                                    // with no index arguments cannot read them.
                                    if (subPI.CanRead && subPI.GetIndexParameters().Length == 0)
                                    {
                                        var subV = subPI.GetValue(item, null);
                                        if (subV != null)
                                        {
                                            // Element properties are written flat with no element
                                            // index, so lines from different elements are told
                                            // apart only by their order.
                                            list.Add(subPI.Name + ": " + subV.ToString());
                                            // This inner pass only runs when an element is itself
                                            // a collection, and it walks that element's own items.
                                            if (item is ICollection)
                                            {
                                                // This pass sits inside the loop over the element's
                                                // properties, so a collection element has its items
                                                // listed again once for each of its non-null
                                                // properties.
                                                var subCollection = item as ICollection;
                                                foreach (var subItem in subCollection)
                                                {
                                                    if (subItem == null) continue;
                                                    foreach (var subSubPI in subItem.GetType().GetProperties())
                                                    {
                                                        if (subSubPI.CanRead && subSubPI.GetIndexParameters().Length == 0)
                                                        {
                                                            var subSubV = subSubPI.GetValue(subItem, null);
                                                            if (subSubV != null)
                                                            {
                                                                list.Add(subSubPI.Name + ": " + subSubV.ToString());
                                                            }
                                                        }
                                                    }
                                                }

                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A null property value gets a marker line instead of being skipped, so
                        // every readable property appears.
                        list.Add(pi.Name + " # Value is null");
                        sb.AppendLine();
                    }
                }
            }

            list.Add("=================================");
            return list;
        }
    }
}
