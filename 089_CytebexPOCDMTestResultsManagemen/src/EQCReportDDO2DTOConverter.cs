/*
 * Builds an EQC report DTO from its DDO. Fixed fields are copied directly, with the test time
 * turned into a string and the location passed through a display formatter. Each extra item is
 * then matched by name to a public property of the DTO through reflection and converted to that
 * property's type. Items whose name has no matching property are ignored.
 */
#region NamesSpace

using System;
using System.Linq;
using System.Reflection;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;

#endregion

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class EQCReportDDO2DTOConverter
    {
        public static EQCReportDTO DDO2DTO(EQCReportDDO ddo)
        {
            EQCReportDTO retObj = new EQCReportDTO();

            retObj.TestTime = DateUtilities.ConvertToDateTimeString(ddo.TestTime);//Convert the data time into string in the data time string fromat

            retObj.OperatorID = ddo.OperatorID;

            retObj.OperatorName = ddo.OperatorName;

            retObj.SerialNumber = ddo.SerialID;

            retObj.DeviceName = ddo.DeviceName;

            retObj.Comment = ddo.Comment;

            retObj.LocationName = CommonLabelConstants.OutputLocationDisplay(ddo.Location);


            Type type = retObj.GetType();

            PropertyInfo prop;

            foreach (ExtraItemDDO item in ddo.ExtraItems)
            {
                prop = type.GetProperty(item.Name);

                if (prop != null)
                {
                    if (iStatConstants.EQCDecimalPointLocalizeableList.Contains(item.Name))
                    {
                        prop.SetValue(retObj, Convert.ChangeType(NumberUtil.LocalizeDecimalPoint(item.Value), prop.PropertyType), null); // Culture independent conversion for decimal points for EQC DTO
                    }
                    else
                    {
                        // Convert.ChangeType throws if the text cannot become the property type,
                        // for example non-numeric text for a numeric property.
                        prop.SetValue(retObj, Convert.ChangeType(item.Value, prop.PropertyType), null);
                    }
                }
            }//End of For Each

            return retObj;
        }
    }
}
