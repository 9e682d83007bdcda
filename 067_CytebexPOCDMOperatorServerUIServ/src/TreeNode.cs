/*
 * Serializable tree node with an id, an optional parent id, display names, a control id, an
 * optional value and a checked flag kept as text. Children live in a private list that only
 * addChild extends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
namespace Cytebex.POC.DM.OperatorServerUIService
{
    [Serializable]
    [DataContract]
    public class TreeNode
    {
        private List<TreeNode> _NodeList = new List<TreeNode>();
        [DataMember(IsRequired = true, Name = "id")]
        public string id { get; set; }
        [DataMember(IsRequired = false, Name = "parentID")]
        public string ParentID { get; set; }
        [DataMember(IsRequired = true, Name = "names")]
        public string[] names { get; set; }
        [DataMember(IsRequired = true, Name = "controlID")]
        public string controlID { get; set; }
        [DataMember(IsRequired = false, Name = "value")]
        public string value { get; set; }
        [DataMember(IsRequired = true, Name = "checked")]
        public string isChecked { get; set; }
        [DataMember(IsRequired = true, Name = "nodes")]
        public TreeNode[] nodes 
        { 
            get
            {
                // A new array is built on every read, so changing the returned array never alters
                // the node's children; there is no setter.
                return this._NodeList.ToArray();
            }
        }
        /// <summary>
        /// Children are appended in call order, and that order is kept in nodes.
        /// </summary>
        public void addChild(TreeNode node)
        {
            this._NodeList.Add(node);
        }
    }
}
