/*
 * Prepares the operator edit form. GetData rebuilds a set of empty FormItem fields through Init
 * and loads the operator through OperatorDetailDataSource.GetOperatorDetailData. It then copies
 * selected values into those fields and returns the form as the response data. Each FormItem pairs
 * a display label with a name, an ID, an input type and a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorDetailEditDataSource : IOperatorDataSource
    {
        /// <summary>
        /// Holds the form that Init builds. It is replaced on every GetData call, so values from an
        /// earlier request never carry over into the next response.
        /// </summary>
        OperatorDetailEditDTO _EditData;

        #region IOperatorDataSource Members

        public ResponseDO GetData(RequestDO request)
        {
            // Must run before the assignments below, which write into the FormItems created here.
            // On the first call _EditData would otherwise be null.
            Init();

            ResponseDO response = new ResponseDO();

            //Populate response
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            // Using the read data source keeps the form values the same as the detail view,
            // including the encoded operator ID and "-" for missing dates.
            OperatorDetailDataSource ds = new OperatorDetailDataSource();

            //Get Operator ID from RequestDO
            long operatorPKID = -1;

            List<CommandParameterDO> commands = request.Parameters;
            // Uses the same key rule as the read path: the first parameter is parsed as a long,
            // and the key stays -1 when the list is empty. long.Parse throws on text that is not
            // numeric.
            if (commands.Count > 0)
            {
                string value = commands.FirstOrDefault().Value;
                operatorPKID = long.Parse(value);
            }

            //Call the regular data source and fill it into the editing dto
            OperatorDetailDTO dto = ds.GetOperatorDetailData(operatorPKID);

            // Only these thirteen fields are filled. WorkPhone, HomePhone, CellPhone and HomeDept
            // keep the empty Value that Init set.
            _EditData.FirstName.Value = dto.FirstName;
            _EditData.MiddleName.Value= dto.MiddleName;
            _EditData.LastName.Value= dto.LastName;
            _EditData.Email.Value= dto.Email;
            // dto.HomeLocation is null for an operator without a home location, and reading Label
            // from it then throws NullReferenceException.
            _EditData.HomeLocation.Value= dto.HomeLocation.Label;
            // This is the HTML-encoded operator code, not the raw one.
            _EditData.OperatorID.Value= dto.OperatorID;
            _EditData.InterfaceID.Value= dto.InterfaceID;
            _EditData.Password.Value= dto.Password;
            // GetOperatorDetailData sets CartridgeType only when the operator has no
            // certification, in which case it is an empty string. Otherwise this value is null.
            _EditData.CartridgeType.Value= dto.CartridgeType;
            _EditData.StartDate.Value= dto.StartDate;
            _EditData.ExpirationDate.Value= dto.ExpirationDate;
            // Certified arrives as the text "true" or "false", or as an empty string when there is
            // no certification.
            _EditData.Certified.Value= dto.Certified;
            _EditData.Lockout.Value= dto.Lockout;
            // The whole OperatorDetailEditDTO becomes the payload, including the fields left
            // empty.
            response.Data = _EditData;
            return response;
        }
        public ResponseDO SetData(RequestDO request)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Creates seventeen FormItems, each with an empty Value. Every Type is "text" except
        /// Password, which uses "password", and CartridgeType, which uses "select".
        /// </summary>
        private void Init()
        {
            // The labels here are literal strings, not looked up through LabelMgr as the role
            // label is in GetOperatorDetailData.
            this._EditData = new OperatorDetailEditDTO()
            {
                
                FirstName = new FormItem()
                {
                    Label = "First Name",
                    Name = "FirstName",
                    Type = "text",
                    ID = "FirstName",
                    Value = ""                  
                },

                MiddleName = new FormItem()
                {
                    Label = "Middle Name",
                    Name = "MidelName",
                    Type = "text",
                    ID = "MiddleName",
                    Value = ""       
                },

                LastName = new FormItem()
                {
                    Label = "Last Name",
                    Name = "LastName",
                    Type = "text",
                    ID = "LastName",
                    Value = ""                  
                },

                WorkPhone = new FormItem()
                {
                    Label = "WorkPhone",
                    Name = "WorkPhone",
                    Type = "text",
                    ID = "WorkPhone",
                    Value = ""                  
                },

                HomePhone = new FormItem()
                {
                    Label = "HomePhone",
                    Name = "HomePhone",
                    Type = "text",
                    ID = "HomePhone",
                    Value = ""                  
                },

                CellPhone = new FormItem()
                {
                    Label = "CellPhone",
                    Name = "CellPhone",
                    Type = "text",
                    ID = "CellPhone",
                    Value = ""                  
                },

                Email = new FormItem()
                {
                    Label = "Email",
                    Name = "Email",
                    Type = "text",
                    ID = "Email",
                    Value = ""                  
                },

                HomeLocation = new FormItem()
                {
                    Label = "HomeLocation",
                    Name = "HomeLocation",
                    Type = "text",
                    ID = "HomeLocation",
                    Value = ""                  
                },

                HomeDept = new FormItem()
                {
                    Label = "HomeDept",
                    Name = "HomeDept",
                    Type = "text",
                    ID = "HomeDept",
                    Value = ""                  
                },

                OperatorID = new FormItem()
                {
                    Label = "OperatorID",
                    Name = "OperatorID",
                    Type = "text",
                    ID = "OperatorID",
                    Value = ""                  
                },

                InterfaceID = new FormItem()
                {
                    Label = "InterfaceID",
                    Name = "InterfaceID",
                    Type = "text",
                    ID = "InterfaceID",
                    Value = ""                  
                },

                Password = new FormItem()
                {
                    Label = "Password",
                    Name = "Password",
                    Type = "password",
                    ID = "Password",
                    Value = ""                  
                },

                CartridgeType = new FormItem()
                {
                    Label = "CartridgeType",
                    Name = "CartridgeType",
                    Type = "select",
                    ID = "CartridgeType",
                    Value = ""                  
                },

                StartDate = new FormItem()
                {
                    Label = "Start Date",
                    Name = "StartDate",
                    Type = "text",
                    ID = "StartDate",
                    Value = ""                  
                },
                
                ExpirationDate = new FormItem()
                {
                    Label = "Expiration Datee",
                    Name = "ExpirationDate",
                    Type = "text",
                    ID = "ExpirationDate",
                    Value = ""                  
                },
                
                Certified = new FormItem()
                {
                    Label = "Certified",
                    Name = "Certified",
                    Type = "text",
                    ID = "Certified",
                    Value = ""                  
                },
                
                Lockout = new FormItem()
                {
                    Label = "Lockout",
                    Name = "Lockout",
                    Type = "text",
                    ID = "Lockout",
                    Value = ""                  
                },
            };
        }
    }
}
