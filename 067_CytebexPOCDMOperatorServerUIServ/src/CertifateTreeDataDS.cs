/*
 * Builds a two-level tree of operator certifications for one location and returns it as the data
 * of an operator response. GetData copies the request's type, GUID and command into the response
 * and delegates to GetCertificateTreeData. That method fetches the location's certificates, groups
 * them by operator and turns each group into a parent node with one child per certificate. The
 * static title, CSS class and headings describe the table the tree is shown in. SetData writes
 * nothing and returns null.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class CertifateTreeDataDS : IOperatorDataSource
    {
        #region Public Methods

        public ResponseDO GetData(RequestDO request)
        {
            ResponseDO result = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command,
                Data = GetCertificateTreeData(request)
            };
            return result;
        }

        public ResponseDO SetData(RequestDO request)
        {
            return null;
        }

        public object GetCertificateTreeData(RequestDO request)
        {
            CommandParameterDO LocationParameter = request.Parameters.Where(p => p.Name == OperatorConstant.Param_LocationID).FirstOrDefault();

            long locationId = 0;

            if (LocationParameter != null)
            {
                // long.Parse throws if the parameter value is not a whole number; a missing
                // parameter and a value of 0 both fall through to location 1.
                locationId = long.Parse(LocationParameter.Value);
            }

            if (locationId == 0)
            {
                locationId = 1;
            }

            CertificationPageDataSource Dsrc = new CertificationPageDataSource();

            List<CertificateDDO> lstCertificates = Dsrc.SearchCertificateDDOListByLocation(locationId.ToString());

            // Each group key is an operator's PKID, so each operator yields one parent node
            // however many certificates they hold.
            List<IGrouping<long, CertificateDDO>> lstGroups = lstCertificates.GroupBy(c => c.OperatorPKID).ToList();

            TreeTable root = new TreeTable() { title = _Title, cssClassName = _className, headings = _Headings };

            int count = 1;

            OCMDataSource oDSrc = new OCMDataSource();

            // One DataAccessor is shared by every last-run lookup in the loop and disposed once
            // all nodes are built.
            using (DataAccessor da = new DataAccessor())
            {
                // Groups are ordered by first name joined to last name, taken from the group's
                // first certificate; FirstOrDefault cannot be null here because GroupBy makes no
                // empty groups.
                foreach (IGrouping<long, CertificateDDO> grp in lstGroups.OrderBy(c => c.FirstOrDefault().FirstName + c.FirstOrDefault().LastName))
                {
                    TreeNode trNode = new TreeNode();

                    List<string> names = new List<string>();

                    string fullName = StringUtilities.FormatNameUIDisplay(grp.FirstOrDefault().FirstName, grp.FirstOrDefault().MiddleName, grp.FirstOrDefault().LastName);

                    names.Add(fullName);
                    // The parent row carries only the operator's name; its other columns are left
                    // blank.
                    names.Add(String.Empty);
                    names.Add(String.Empty);
                    names.Add(String.Empty);

                    trNode.names = names.ToArray();
                    // Added value as tooltip displays Operator name
                    trNode.value = fullName;
                    trNode.id = grp.Key.ToString();
                    // count numbers parents from 1 in display order, so the third operator gets
                    // P3.
                    trNode.controlID = "P" + count.ToString();
                    trNode.isChecked = "false";

                    foreach (var item in grp)
                    {
                        TreeNode childNode = new TreeNode();
                        List<string> pModels = new List<string>();
                        pModels.Add(item.DeviceModelName);
                        pModels.Add(OCMDataSource.GetLastRunLiquidControlTestTime(item.OperatorPKID, item.DeviceModelPKID, da));
                        pModels.Add(DateUtilities.ConvertToDateString(item.ExpirationDate));
                        childNode.names = pModels.ToArray();
                        childNode.id = string.Empty + item.ID;
                        string CertificateID = "C" + childNode.id;
                        //Added value as tooltip displays Certification Profile name
                        childNode.value = item.DeviceModelName;
                        // A child's control ID nests under its parent's, so certificate 42 under
                        // the third operator becomes P3~C42.
                        childNode.controlID = trNode.controlID + "~" + CertificateID;
                        childNode.isChecked = "false";

                        trNode.addChild(childNode);

                    }
                    count++;
                    root.nodeList.Add(trNode);
                }
            }

            return root;
        }



        #endregion

        /// <summary>
        /// These statics supply the root table's title, its CSS class and the three column
        /// headings, which match the three values in each child row.
        /// </summary>
        protected static string _Title = "Group Recertification";
        protected static string _className = "groupRecertification";
        protected static string[] _Headings = { OperatorLabelConst.Certification, OperatorLabelConst.LastRunQCTime, OperatorLabelConst.ExpirationDate };
    }
}
