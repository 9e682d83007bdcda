/*
 * Defines three filter descriptors, a data-object model key and two string names, each built once
 * in the constructor with an empty label and no UI control, for callers that read the public
 * fields directly.
 */
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class LOINCCodeFilterDef
    {

public FilterDO ModelPKID;
public FilterDO AnalyteName;
public FilterDO SpecimenTypeName;

public LOINCCodeFilterDef()
{
ModelPKID = new FilterDO();
ModelPKID.Name = "ModelPKID";
ModelPKID.Description = "";
ModelPKID.DataType = FilterDataType.DataObject;
ModelPKID.UIControlType =  FilterUIControlType.None; 
ModelPKID.LoadOutboudData = false;
ModelPKID.OrderNumber = 2;


AnalyteName = new FilterDO();
AnalyteName.Name = "AnalyteName";
AnalyteName.Description = "";
AnalyteName.DataType = FilterDataType.String; 
AnalyteName.UIControlType =  FilterUIControlType.None; 
AnalyteName.LoadOutboudData = false;
AnalyteName.OrderNumber = 2;


SpecimenTypeName = new FilterDO();
SpecimenTypeName.Name = "SpecimenTypeName";
SpecimenTypeName.Description = "";
SpecimenTypeName.DataType = FilterDataType.String; 
SpecimenTypeName.UIControlType =  FilterUIControlType.None; 
// SpecimenTypeName does not set LoadOutboudData, so it keeps whatever value FilterDO gives it.
SpecimenTypeName.OrderNumber = 3;



}




 }
}
