/*
 * Collects the outcome of operator ID checks. Passed starts true and turns false when a check
 * fails, and each failure adds a localized message. One instance can run several checks and
 * gathers all their messages. CheckOperatorIDDuplicate is meant for edits: it runs the
 * distinctness check only when the ID differs from the one the record already has.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Framework = Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorValidator
    {
        private bool _Passed = true;
        private List<String> _Msg = new List<string>();

        public bool Passed
        {
            get
            {
                return _Passed;
            }
            set
            {
                _Passed = value;
            }
        }

        public void AddMsg(String msg)
        {
            _Msg.Add(msg);
        }

        public String[] Messages
        {
            get
            {
                return _Msg.ToArray();
            }
        }

        public void CheckOperatorIDDistinct(String opID)
        {
            var dataAccessor = DataAccessor.GetInstance();
            // OverwriteChanges refreshes any cached operator entities from the store, so the match
            // is made against current data.
            var result = dataAccessor.LoadQuery<Cytebex.POC.Framework.OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Code.Equals(opID));
            // Any existing operator with this Code fails the check, and the ID is inserted into
            // the message.
            if (result.Count() > 0)
            {
                Passed = false;
                AddMsg(LabelMgr.GetParameterizedLabel("Msg_ExistingOperatorID_1", new string[] { opID }));
            }

        }

        public void CheckOperatorIDDuplicate(string pkid, string opID)
        {
            using (var dbContext = new DataAccessor())
            {
                // pkid must parse as a long; otherwise Parse throws before any check runs.
                long id = long.Parse(pkid);
                var result = dbContext.LoadQuery<Cytebex.POC.Framework.OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
                // An unknown PKID or an unchanged ID passes without looking for other users of the
                // ID.
                if (result == null) 
                    return;
                if(result.Code == opID)
                    return;
                CheckOperatorIDDistinct(opID);
            }
        }
    }
}
