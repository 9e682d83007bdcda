/*
 * Serializable table of tree nodes with a title, CSS class name, headings and column size. The
 * nodes are kept in one list. nodeList hands out that list itself, so callers can add to it
 * directly, as DeviceModelTreeDataSource does, while nodes returns an array copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
namespace Cytebex.POC.DM.OperatorServerUIService
{
    [Serializable]
    [DataContract]
    public class TreeTable
    {
        private TreeNode[] _nodes;
        private List<TreeNode> _nodeList = new List<TreeNode>();
        [DataMember(IsRequired = false, Name = "className")]
        public string cssClassName { get; set; }
        [DataMember(IsRequired = true, Name = "title")]
        public string title { get; set; }
        [DataMember(IsRequired = false, Name = "headings")]
        public string[] headings { get; set; }
        [DataMember(IsRequired = true, Name = "headingColSizes")]
        public int headingColSizes { get; set; }
        [DataMember(IsRequired = true, Name = "nodes")]
        public TreeNode[] nodes
        {
            get
            {
                return this._nodeList.ToArray();
            }
            set
            {
                // Assigning nodes replaces the whole list with a copy of the given array; a null
                // array throws in ToList.
                this._nodes = value;
                this._nodeList = this._nodes.ToList<TreeNode>();
            }
        }
        public List<TreeNode> nodeList
        {
            get
            {
                return this._nodeList;
            }
        }

        public void addNode(TreeNode node)
        {
            // addNode appends under a lock on the table instance.
            lock (this)
            {
                this._nodeList.Add(node);
            }
        }
    }
}
