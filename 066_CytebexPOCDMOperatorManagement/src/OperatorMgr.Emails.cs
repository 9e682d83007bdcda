/*
 * Builds and queues certificate expiry email alerts for operators, and also handles operator label
 * updates, certification note listing and device model loading. A timer runs QueueOperatorEmail
 * through the delegate from Execute. It reads the warning window from configuration into the
 * static _duedays. It then stores the matching operators in the static _Operators, and
 * _EmailsToBeSent turns each one into an HTML table email, so both fields must be set before the
 * emails are built. QueueCertificateEmail instead sends a single message built from the stored
 * "CERT" template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OperatorManagement
{
    /// <summary>
    /// Operator Mgr
    /// </summary>
    public partial class OperatorMgr:IOperatorMgr
    {
        /// <summary>
        /// create certificate.
        /// </summary>
        /// <param name="cert"></param>
        /// <returns></returns>
        private static OperatorCertificate CreateOperatorCertificate(CertificationDO cert)
        {
            OperatorCertificate result = new OperatorCertificate();
            OperatorDO opr = cert.Operator;
            // Plain concatenation turns a null middle name into an empty string, so "Ann" + null +
            // "Lee" gives "Ann  Lee" with two spaces.
            result.OperatorName = opr.FirstName + " " + opr.MiddleName + " " + opr.LastName;
            result.OperatorID = opr.Code;

            // Both dates must be set, because reading Value on an empty nullable throws; the
            // DateTime part drops the offset.
            result.CertStart = cert.StartDate.Value.DateTime;
            result.CertEnd = cert.ExpirationDate.Value.DateTime;
            result.MethodID = "i-STAT";
            return result;
        }  

        /// <summary>
        /// initalize the device model.
        /// </summary>
        private static void _Init()
        {
            // The flag makes the load run once; later calls return at once and keep the cached
            // map.
            if (_INITED)
            {
                return;
            }
            DataAccessor da = new DataAccessor();

            IQueryable<DeviceModelDO> query = da.LoadQuery<DeviceModelDO>();

            foreach (DeviceModelDO entity in query)
            {
                Int64 pkid = entity.ID;
                string name = entity.Name;

                // The indexer overwrites existing keys, so if two models share a name, the last
                // one read wins.
                _DeviceModelName2PKID[name] = pkid;
            }
            da.Dispose();
            // The flag is set only after the whole query has been read, so an exception part way
            // through leaves it false.
            _INITED = true;
        }
        
        /// <summary>
        /// Execute Operator Mgr.
        /// </summary>
        /// <returns></returns>
        public System.Threading.TimerCallback Execute()
        {
            // The timer passes a state object that QueueOperatorEmail accepts but never reads.
            return new System.Threading.TimerCallback(QueueOperatorEmail);
        }

        /// <summary>
        /// Queue the operator email.
        /// </summary>
        /// <param name="source"></param>
        public static void QueueOperatorEmail(object source)
        {
             // _Operators is replaced before _EmailsToBeSent runs, because that method reads this
             // shared field and the _duedays value that _GetOperators sets.
             _Operators = _GetOperators();
             // When no operator matches, no mail service is created and nothing is queued.
             if (_Operators.Count()>0)
             {
                 EMailService mailer = new EMailService();
                 mailer.CreateMultipleEmailJobRequests(_EmailsToBeSent());
             }
        }

        /// <summary>
        /// create operator email.
        /// </summary>
        public static void QueueOperatorEmail()
        {
            // Same flow as the timer overload, for callers that have no state object.
            _Operators = _GetOperators();
            if (_Operators.Count() > 0)
            {
                EMailService mailer = new EMailService();
                mailer.CreateMultipleEmailJobRequests(_EmailsToBeSent());
            }
        }

        /// <summary>
        /// queue certificate email.
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="status"></param>
        /// <param name="da"></param>
        public void QueueCertificateEmail(CertificationDO cert, string status, DataAccessor da)
        {
            // Uses the shared mail service instance instead of creating one as the batch path
            // does.
            EMailService mailer = EMailServiceMgr.Instance;
            EmailDTO emailDTO = _CreateCertificateEmailDTO(cert, status, da);
            // A null DTO means either no "CERT" template exists or there is no recipient, and no
            // job is created in either case.
            if (emailDTO == null)
            {
                return;
            }
            mailer.CreateSingleEmailJobRequest(emailDTO);
        }

        #region utilities.

        /// <summary>
        /// get operators.
        /// </summary>
        /// <returns></returns>
        private static List<OperatorDO> _GetOperators()
        {
            DataAccessor da = new DataAccessor();
            IQueryable<SysConfigValueDO> query = da.LoadQuery<SysConfigValueDO>();
            // A "CertificationExpireWarning" row must exist, because FirstOrDefault returns null
            // otherwise and reading Value then throws; a value of "30" makes dueDate thirty days
            // from now.
            _duedays = Convert.ToInt32(query.Where(c => c.Name == "CertificationExpireWarning").FirstOrDefault().Value);
 
            DateTime dueDate = DateTime.Now.AddDays(_duedays);
            IQueryable<OperatorDO> query2 = da.LoadQuery<OperatorDO>();
            // An operator is selected if it is active and has at least one certification expiring
            // before dueDate; there is no lower bound, so certifications that have already expired
            // also qualify.
            List<OperatorDO> result = query2.Where(c => c.Active == "Y"
                                                    && c.Certifications.Where(m => m.GrantedExpirationDate < dueDate).Count()>0 ).ToList();
            return result;
        }

        /// <summary>
        /// get email to be sent.
        /// </summary>
        /// <returns></returns>
        private static List<EmailDTO> _EmailsToBeSent()
        {
            
            DataAccessor da = new DataAccessor();
            List<EmailDTO> retList = new List<EmailDTO>();
            foreach (OperatorDO opr in _Operators)
            {
                EmailDTO emailDTO = _CreateOperatorEmailDTO(opr, da);
                // Operators without an email address give null and are left out of the batch.
                if (emailDTO != null)
                {
                    retList.Add(emailDTO);
                }
            }
            return retList;            
        }

        /// <summary>
        /// create the operator email.
        /// </summary>
        /// <param name="opr"></param>
        /// <returns></returns>
        private static EmailDTO _CreateOperatorEmailDTO(OperatorDO opr, DataAccessor da)
        {
            if (string.IsNullOrEmpty(opr.Email))
            {
                return null;
            }
            string content = "<html><table><tr><th>Operator</th><th>Device Model</th><th>Status</th><th>Expiration Date</th><th>Certified Phase</th></tr>";
            string template = "<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>";

            string subject = "Certificate Alert Information";
            // dueDate is computed again from _duedays, so it can be slightly later than the cutoff
            // used in _GetOperators.
            DateTime dueDate = DateTime.Now.AddDays(_duedays);

            // Only certifications with a set expiration inside the window become rows, so one
            // operator gets a single email listing all such certifications.
            foreach (var cert in opr.Certifications.Where(m => (m.GrantedExpirationDate != null && m.GrantedExpirationDate < dueDate)))
            {
                // The status is "Due" while the expiration is now or later and "Expired" after it;
                // with a thirty day window, a certification ending in ten days shows Due and one
                // that ended yesterday shows Expired.
                content += string.Format(template, new string[] { cert.Operator.FirstName + " " + cert.Operator.MiddleName + " " + cert.Operator.LastName
                                                 , cert.DeviceModel.Description
                                                 , cert.GrantedExpirationDate >= DateTime.Now ? "Due" : "Expired" 
                                                 , DateUtilities.ConvertToDateString(cert.GrantedExpirationDate)
                                                 , cert.IsInitialCert ? "Initial" : "Recertify" });

            }
            content += "</table></html>";

            string from = "datamanager@datamanager.example";

            string to = opr.Email;
            // The manager is copied only when active and holding an address, joined with a
            // semicolon, for example "op@x;mgr@x".
            if (opr.Manager != null && opr.Manager.Active == "Y")
            {
                if (!string.IsNullOrEmpty(opr.Manager.Email))
                {
                    to += ";" + opr.Manager.Email;
                }
            }
            string type = "Certificate";
            EmailDTO emaildto = new EmailDTO
            {
                Content = content,
                Subject = subject,
                From = from,
                To = to,
                NotificationType = type
            };
            return emaildto;
        }

        /// <summary>
        /// create the certificate email.
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="status"></param>
        /// <param name="da"></param>
        /// <returns></returns>
        private EmailDTO _CreateCertificateEmailDTO(CertificationDO cert, string status, DataAccessor da)
        {
            IQueryable<EmailTemplateDO> equery = da.LoadQuery<EmailTemplateDO>();

            // Comparing the upper-cased name matches the template whatever case it was stored in.
            EmailTemplateDO emailTemplate = equery.Where(t => t.Name.ToUpper() == "CERT").FirstOrDefault();

            if (emailTemplate == null)
            {
                return null;
            }

            string subject = emailTemplate.Subject + " - "+status;
            // The string array is passed as the format arguments, so the template's {0} to {4} get
            // the name, device model, status, expiration date and phase in that order.
            string content = string.Format(emailTemplate.Content, new string[] { cert.Operator.FirstName + " " + cert.Operator.MiddleName + " " + cert.Operator.LastName
                                                 , cert.DeviceModel.Description
                                                 , status
                                                 , DateUtilities.ConvertToDateString(cert.GrantedExpirationDate)
                                                 , cert.IsInitialCert ? "Initial" : "Recertify" });


            string from = "datamanager@datamanager.example";
            string to = cert.Operator.Email;
            // Here the manager is added whether active or not; if the operator has no email, the
            // manager address stands alone with no leading semicolon.
            if (cert.Operator.Manager!=null)
            {
                if (!string.IsNullOrEmpty(to))
                {
                    to += ";";
                }
                to += cert.Operator.Manager.Email;
            }
            string type = "Certificate";

            // When neither the operator nor the manager has an address, no email is built.
            if (string.IsNullOrEmpty(to))
            {
                return null;
            }

            EmailDTO emailDTO = new EmailDTO
            {
                Content = content,
                Subject = subject,
                From = from,
                To = to,
                NotificationType = type
            };
            return emailDTO;
        }

        #endregion



        /// <summary>
        /// update operator label.
        /// </summary>
        /// <param name="stringIDArray"></param>
        /// <param name="labelID"></param>
        /// <param name="da"></param>
        /// <returns></returns>
        public LabelUIDO UpdateLabelToRecords(string[] stringIDArray, int labelID, string userLoginName, DataAccessor da)
        {
            // convert string array to int array.
            List<int> idArray = new List<int>();
            // IDs that are non-numeric, zero or negative are dropped without error.
            foreach (string stringID in stringIDArray)
            {
                int idInt = 0;
                bool ok = int.TryParse(stringID, out idInt);
                if (ok && idInt > 0)
                    idArray.Add(idInt);
            }

            IQueryable<LabelUIDO> queryLabel = da.LoadQuery<LabelUIDO>();
            // The label can be null, for example when labelID is 0 and no row has that ID; the
            // operators' label is then cleared.
            LabelUIDO label = queryLabel.Where(c => c.ID == labelID).FirstOrDefault();           

            // idArray is never null here; an empty list skips the updates and saving but still
            // returns the label.
            if (idArray != null && idArray.Count > 0)
            {
                List<BaseDO> entities = new List<BaseDO>();
                foreach (int recordId in idArray)
                {
                    IQueryable<OperatorDO> query = da.LoadQuery<OperatorDO>();
                    OperatorDO entity = query.Where(c => c.ID == recordId).FirstOrDefault();

                    if (entity != null)
                    {
                        // audit trail.
                        string oldLabelText = entity.APOCDMLabelUI != null ? DMSysLabelConstants.OutputLabelText(entity.APOCDMLabelUI.Text) : string.Empty;
                        // The old text was read on the line above, before this assignment replaced
                        // the label it came from.
                        entity.APOCDMLabelUI = label;
                        // Marking the entity Modified is what makes the SaveChanges call below
                        // persist it.
                        entity.SetState(DOState.Modified, true);

                        entities.Add(entity);

                        AuditTrailMgr auditMgr = new AuditTrailMgr();
                        List<DetailInfoDTO> details = new List<DetailInfoDTO>();
                        AuditTrailEventName eventName = AuditTrailEventName.EDIT_LABEL;
                        // A labelID of 0 is logged as a label deletion with an empty new value; a
                        // non-zero ID with no matching label is logged as an edit with no details.
                        if (labelID == 0)
                        {
                            eventName = AuditTrailEventName.DELETE_LABEL;
                            details.Add(auditMgr.ConstructDetailDTO(DMSysLabelConstants.Label, oldLabelText, string.Empty));
                        }
                        else if (label != null)
                        {
                            details.Add(auditMgr.ConstructDetailDTO(DMSysLabelConstants.Label, oldLabelText, DMSysLabelConstants.OutputLabelText(label.Text)));
                        }
                        // One audit entry is written for each operator before the batch save that
                        // follows the loop.
                        auditMgr.SaveAuditTrail(AuditTrailFunctionType.OperatorsFunction, eventName, false, userLoginName, recordId.ToString(), entity.Code, details);
                    }
                }
                // All changed operators are saved in one call after the loop.
                da.SaveChanges(entities);
            }

            return label;
        }

        /// <summary>
        /// Get all certifications comments.
        /// </summary>
        /// <param name="certificateId"></param>
        /// <returns></returns>
        public List<string> GetComments(string certificateId)
        {
            // long.Parse throws on a non-numeric ID instead of returning an empty list.
            long id = long.Parse(certificateId);
            DataAccessor da = new DataAccessor();
            List<string> comments = new List<string>();
            IQueryable<CertificateNoteDO> query2 = da.LoadQuery<CertificateNoteDO>();
            List<CertificateNoteDO> result2 = query2.Where(c => c.Certification.ID == id).ToList();
            foreach (CertificateNoteDO note in result2)
            {
                string strDate = OperatorLabelConst.UNKNOWNTIME;
                string strUserName = OperatorLabelConst.UNKNOWNUSER;

                if (note.CreateTime != null)
                {
                    // The creation time is turned into its string form and parsed back into a
                    // DateTimeOffset before it is formatted.
                    DateTimeOffset date = DateTimeOffset.Parse(note.CreateTime.ToString());
                    strDate = DateUtilities.ConvertToDateTimeString(date.DateTime);

                }

                if (!string.IsNullOrEmpty(note.LoginName))
                {
                    strUserName = note.LoginName;
                }

                // Each line reads "date, user: description", with the unknown placeholders used
                // when the time or login name is missing.
                comments.Add(strDate + ", " + strUserName + ": " + note.Description);
            }

            return comments;
        }

        /// <summary>
        /// Load all device model.
        /// </summary>
        /// <param name="da"></param>
        /// <returns>list of device model.</returns>
        public List<DeviceModelDO> LoadAllDeviceModel(DataAccessor da)
        {
            // A caller may pass null, and a new accessor is then created for this one query.
            if (da == null)
            {
                da = new DataAccessor();
            }
            IQueryable<DeviceModelDO> deviceModels = da.LoadQuery<DeviceModelDO>().Where(c => c.Active == true);
            // Only active models are returned, sorted by Description.
            List<DeviceModelDO> deviceModelList = deviceModels.OrderBy(c => c.Description).ToList();

            return deviceModelList;
        }

    }
}
