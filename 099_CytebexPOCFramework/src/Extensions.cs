using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cytebex.POC.Framework
{
    public static class Extensions
    {
        /// <summary>
        /// Merge two lists based on custom comparer function.
        /// Second list will replace first list items when found.
        /// Includes New items from 2nd list and Missing items from 1st list.
        /// </summary>
        /// <typeparam name="TList"></typeparam>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <param name="comparer"></param>
        /// <returns></returns>
        public static IEnumerable<TList> Merge<TList>(this IEnumerable<TList> first, IEnumerable<TList> second, Func<TList, TList, bool> comparer)
        {
            // Distinct uses the default equality of TList, not the comparer, so only reference or
            // Equals duplicates are dropped before matching.
            var d1 = first.Distinct();
            var d2 = second.Distinct();

            foreach (var item in d1)
            {
                // Lazy query: it is re-run against d2 for every item of d1, so the second list is
                // enumerated once per first-list item.
                var newItem = d2.Where(secondItem => comparer(secondItem, item));
                // When several second-list items match, only the first of them replaces the item;
                // first-list order is kept.
                yield return ((newItem.Count() > 0) ? newItem.First() : item);
            }
        }

        /// <summary>
        /// Merge two lists based on custom comparer function;
        /// Second list will replace first list items when found.
        /// Includes New items from 2nd list and Missing items from 1st list.
        /// Appends new items from Second list to the first list of they are not found.
        /// </summary>
        /// <typeparam name="TList"></typeparam>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <param name="comparer"></param>
        /// <returns></returns>
        public static IEnumerable<TList> MergeOrAdd<TList>(this IEnumerable<TList> first, IEnumerable<TList> second, Func<TList, TList, bool> comparer)
        {
            // Merge yields only first-list positions, so second-list items with no match there are
            // added separately below.
            var result = first.Merge(second, comparer);
            var newItems = second
                .Where(x => first
                    .Where(y => comparer(x, y))
                    .Count() <= 0);
            // Union applies default equality, so a replaced item that equals a new item appears
            // once.
            return result.Union(newItems);
        }

        /// <summary>
        /// Appends first list to the second lists and returns a new list.
        /// Similar to Union() without having to define explicit IEqualityComparer
        /// unless de-duplication is required.
        /// </summary>
        /// <typeparam name="TList"></typeparam>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static IEnumerable<TList> Append<TList>(this IEnumerable<TList> first, IEnumerable<TList> second)
        {
            foreach (var f in first)
            {
                yield return f;
            }

            foreach (var s in second)
            {
                yield return s;
            }
        }

        public static bool IsNullOrEmpty<TList>(this IEnumerable<TList> list)
        {
            // Count walks the whole sequence; a lazy or one-shot source is fully enumerated just
            // to test for emptiness.
            return (list == null) || !(list.Count() > 0);
        }

        public static void Times(this int times, Action action)
        {
            for (int i = 0; i < times; i++)
            {
                action();
            }
        }

        /// <summary>
        /// Builds the result eagerly, so inner sequences are enumerated at call time rather than
        /// when the result is read.
        /// </summary>
        public static IEnumerable<T> Flatten<T>(this IEnumerable<IEnumerable<T>> list)
        {
            List<T> flattenedList = new List<T>();

            foreach (IEnumerable<T> innerList in list)
            {
                flattenedList.AddRange(innerList);
            }

            return flattenedList;
        }

        public static string PropertyName<TClass, TProperty>(this TClass target, System.Linq.Expressions.Expression<Func<TClass, TProperty>> propExpression)
        {
            // Throws InvalidCastException unless the lambda body is a plain property access such
            // as x => x.Name.
            var member = (System.Linq.Expressions.MemberExpression)propExpression.Body;
            var prop = (System.Reflection.PropertyInfo)member.Member;
            return prop.Name;
        }

        public static string SafeToString(this object target)
        {
            return ((target == null) ? string.Empty : target.ToString());
        }

        public static string SafeToString<T>(this T? target) where T : struct
        {
            return (!target.HasValue) ? string.Empty : target.Value.ToString();
        }

        /// <summary>
        /// Boxed overload avoided for non-nullable structs; calls ToString directly on the value.
        /// </summary>
        public static string SafeToString<T>(this T target) where T : struct
        {
            return target.ToString();
        }

        /// <summary>
        /// Adds v under k, or under k plus a count suffix when keys already match; returns the key
        /// actually used.
        /// </summary>
        public static string AddDictionaryExtension(this Dictionary<string, string> d, string k, string v)
        {
            string ret;
            List<string> keys = d.Keys.ToList();
            int i = 0;

            foreach (string key in keys)
            {
                // k is matched literally as the whole key, optionally followed by a number suffix,
                // so "Name" counts "Name" and "Name1" but not "FirstName".
                if (Regex.IsMatch(key, "^" + Regex.Escape(k) + @"\d*$", RegexOptions.IgnoreCase))
                {
                    i++;
                }
            }

            if (i == 0)
            {
                d.Add(k, v);
                ret = k;
            }
            else
            {
                // Example: with keys "Name" and "Name1", adding "Name" counts 2 matches and stores
                // under "Name2"; the suffix is raised until the key is unused.
                ret = string.Format("{0}{1}", k, i);
                while (d.ContainsKey(ret))
                {
                    i++;
                    ret = string.Format("{0}{1}", k, i);
                }
                d.Add(ret, v);
            }

            return ret;
        }

        /// <summary>
        /// Captures the "@" and everything after it so the domain can be converted to its ASCII
        /// (punycode) form first.
        /// </summary>
        private const string _EMAIL_UNICODE_REPLACEMENT_REGEX = @"(@)(.+)$";
        private const string _EMAIL_MATCH_REGEX = @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$";

        /// <summary>
        /// A good email address can be just "a@b.c". Email to this address WILL be delivered to SMTP server, assuming your 
        /// SMTP server accepts such emails. 
        /// That address fits for the "addr-spec" RFC2822 definition, yet does not conform to the RFC821 definition.
        /// Whether a email address is "valid" should depend on the context of where it is used in particular. 
        /// This function merely exists to prevent some of the obviously incorrect addresses.
        /// </summary>
        /// <see cref="http://stackoverflow.com/questions/11178099/what-is-the-difference-between-email-addr-spec-and-angle-addr-specs"/>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool IsValidEmailAddress(this string target)
        {
            if (string.IsNullOrWhiteSpace(target))
            {
                return false;
            }

            bool invalidDNS = false;

            // Converting the domain before matching lets internationalized domains pass the
            // ASCII-only pattern.
            string AscciEmail = Regex.Replace(target, _EMAIL_UNICODE_REPLACEMENT_REGEX,
                m =>
                    {
                        IdnMapping mapping = new IdnMapping();
                        string domainName = m.Groups[2].Value;

                        try
                        {
                            domainName = mapping.GetAscii(domainName);
                        }
                        catch (ArgumentException)
                        {
                            // GetAscii throws ArgumentException for a domain that cannot be
                            // mapped; the flag reports this from inside the lambda.
                            invalidDNS = true;
                        }

                        return m.Groups[1].Value + domainName;
                    });

            if (invalidDNS)
            {
                return false;
            }

            return Regex.IsMatch(AscciEmail, _EMAIL_MATCH_REGEX, RegexOptions.IgnoreCase);
        }

        public static DateTime AtEndOfDay(this DateTime target)
        {
            // Second precision only: times within the last second of the day (e.g. 23:59:59.500)
            // fall after this value; Kind becomes Unspecified.
            return new DateTime(target.Year, target.Month, target.Day, 23, 59, 59);
        }

        public static DateTime AtStartOfDay(this DateTime target)
        {
            // Drops the time part; Kind becomes Unspecified regardless of the input's Kind.
            return new DateTime(target.Year, target.Month, target.Day, 0, 0, 0);
        }

        /// <summary>
        /// target is the format string, with {0} first, {1} middle and {2} last name; null or empty
        /// selects "{2}, {1} {0}".
        /// </summary>
        public static string FormatPersonName(this string target, string firstName, string middleName, string lastName)
        {
            string ret = String.Empty;
            string format = "{2}, {1} {0}";

            if ((target != null) && (!string.IsNullOrEmpty(target)))
            {
                format = target;
            }

            // Only these exact known formats are shortened; any other format keeps blank gaps,
            // which the final Trim removes only at the ends.
            if (format == "{2}, {1} {0}" && string.IsNullOrEmpty(middleName))
            {
                format = "{2}, {0}";
            }
            else if (format == "{2}, {0}, {1}" && string.IsNullOrEmpty(firstName))
            {
                format = "{2}, {1}";
            }
            else if (format == "{2} {0} {1}" && string.IsNullOrEmpty(firstName))
            {
                format = "{2} {1}";
            }
            else if (format == "{0} {1} {2}" && string.IsNullOrEmpty(middleName))
            {
                format = "{0} {2}";
            }

            // Example: "{2}, {0}" with an empty first name gives "Smith, " and the Trim leaves
            // "Smith".
            ret = string.Format(format, firstName, middleName, lastName).Trim(',', ' ');

            return ret;
        }
    }
}
