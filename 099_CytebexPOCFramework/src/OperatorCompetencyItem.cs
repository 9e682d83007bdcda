/*
 * Describes one operator competency event: the operator, the permission and method, the event name
 * and description, the status, the completion time, the creator, a note and a list of prompt and
 * content entries. Status starts as the Failed value of OperatorEventStatus and stays that way
 * until a caller assigns another.
 */
using System;
using System.Collections.Generic;
using static Cytebex.POC.Framework.POCT1ValueConstants;
namespace Cytebex.POC.Framework
{

    public class OperatorCompetencyItem
    {
        public string SequenceNbr { get; set; }
        public string OperatorID { get; set; }
        public string OperatorFirstName { get; set; }
        public string OperatorLastName { get; set; }
        public string Permission { get; set; }
        public string MethodCode { get; set; }
        public string EventName { get; set; }
        public string EventDescripiton { get; set; }
        /// <summary>
        /// This default means an item whose status is never set reads as failed; the setter accepts
        /// any string, including null.
        /// </summary>
        private string _Status = OperatorEventStatus.Failed;
        public string Status { get { return _Status; } set { _Status = value; } }
        public DateTime? CompleteDateTime { get; set; }
        public string CreatorFullName { get; set; }
        public string CreatorOperatorID { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Not initialized, so it stays null until a list is assigned.
        /// </summary>
        public List<EntryContentDTO> EntryList { get; set; }


    }
}
