/*
 * Fills in a request's TestTime when its only filter group starts with an ID filter. It parses
 * that filter's value as an integer and looks up the time through DirectDBQuery. Any other request
 * is returned unchanged, and the same request object is returned in both cases.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DataRequestDecorator
    {
        public static DataRequest<T> DecorateTestTime<T>(DataRequest<T> req) where T : BaseDO
        {
            PatientTestRecordFilterDef filterDef = new PatientTestRecordFilterDef();
            if (req.FilterList.Count == 1 && (req.FilterList.Where(c => c.First().Name == filterDef.IDFilter.Name).FirstOrDefault() != null))
            {
                var idFilter = req.FilterList.Where(c => c.First().Name == filterDef.IDFilter.Name).First().First();
                var val = ((FilterDO)(idFilter)).ItemValues;
                // Int32.Parse throws on a non-numeric or out-of-range value.
                var id = Int32.Parse(val);
                req.TestTime = DirectDBQuery.FindTestTimeByPKID(id);
                return req;
            }
            return req;
        }
    }
}
