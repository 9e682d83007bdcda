/*
 * Looks up email templates stored as EmailTemplateDO records through one lazily created
 * DataAccessor that both public methods share. Lookup returns the content of the template matching
 * a name and type, ignoring case. GetTemplateNameList builds a name-keyed dictionary of anonymous
 * objects holding each template's name, subject and content, optionally filtered by type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.EmailServerUIService
{
    internal static class TemplateResolver
    {
        /// <summary>
        /// Marked volatile so that a thread skipping the lock in the double-checked pattern still
        /// sees a fully constructed accessor.
        /// </summary>
        private static volatile DataAccessor _dataAccessor = null;
        private static object _lockDataAccessor = new object();
        private static DataAccessor GetDataAccessor()
        {
            if (_dataAccessor == null)
            {
                lock (_lockDataAccessor)
                {
                    // Checked again inside the lock so that two threads which both passed the
                    // outer check create only one accessor.
                    if (_dataAccessor == null)
                    {
                        _dataAccessor = new DataAccessor();
                    }
                }
            }
            return _dataAccessor;
        }
        public static string Lookup(string type, string templateName)        
        {
            var dataAccessor = GetDataAccessor();
            var templateDO = dataAccessor
                           .LoadQuery<EmailTemplateDO>()
                           .Where(t => string.Compare(t.Name, templateName, true) == 0 && string.Compare(t.Type, type, true) == 0)
                           .FirstOrDefault();      
            // When nothing matches, the result is an empty string rather than null, so callers
            // cannot tell a missing template from one with empty content.
            if (templateDO == null)
                return string.Empty;
            return templateDO.Content;
        }


        public static Dictionary<string, dynamic> GetTemplateNameList(string type)
        {
            var dataAccessor = GetDataAccessor();
            var templateList = new Dictionary<string, dynamic>();
            // A null or empty type skips the filter and loads every template, whatever its type.
            var templates = string.IsNullOrEmpty(type) ? dataAccessor.LoadQuery<EmailTemplateDO>().ToList() :
                dataAccessor.LoadQuery<EmailTemplateDO>().Where(t => string.Compare(t.Type, type, true) == 0).ToList();
           
            foreach( var t in templates)
            {
                // Names are dictionary keys compared case-sensitively; when two templates share a
                // name, the first one is kept.
                if (!templateList.ContainsKey(t.Name))
                    templateList.Add(t.Name, new {Value1 = t.Name, Value2 = t.Subject, Value3 = t.Content});
            }
            return templateList;
        }
       
    }
}
