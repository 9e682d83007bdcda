/*
 * Models nodes of a tree for a client tree view. Each JsTreeNode has a title, a Guid key and
 * parent key, a tooltip, attributes, display data, a state string and child nodes. Attributes and
 * Data are small holder classes reached through attr and data. Every property is a plain get/set
 * over a private field, with no checks.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class JsTreeNode
    {
        private string _title;
        /// <summary>
        /// key and parent are Guids, which are value types, so an unset one reads as Guid.Empty
        /// rather than null.
        /// </summary>
        private Guid _key;
        private Guid _parent;

        private string _tooltip;

        private Attributes _attributes;
        private Data _data;

        private string _state;

        /// <summary>
        /// The parameterless constructor leaves this null, so code that adds child nodes must
        /// assign a list first.
        /// </summary>
        private List<JsTreeNode> _children;


        public JsTreeNode() { }

        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        public Guid key
        {
            get { return _key; }
            set { _key = value; }
        }

        public Guid parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public string tooltip
        {
            get
            {
                return _tooltip;
            }
            set
            {
                _tooltip = value;
            }
        }

        /// <summary>
        /// The property name attr differs from the name of its field, and serializers that map by
        /// property name will write attr.
        /// </summary>
        public Attributes attr
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
        public Data data
        {
            get { return _data; }
            set { _data = value; }
        }

        public string state
        {
            get { return _state; }
            set { _state = value; }
        }

        public List<JsTreeNode> children
        {
            get { return _children; }
            set { _children = value; }
        }

    }

    public class Attributes
    {
        private string _id;
        private Guid _SequenceNum;
        private string _rel;
        private string _mdata;
        /// <summary>
        /// The explicit null matches the default value of a string field.
        /// </summary>
        private string _originalName = null;

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        public Guid SequenceNum
        {
            get { return _SequenceNum; }
            set { _SequenceNum = value; }
        }

        public string rel
        {
            get { return _rel; }
            set { _rel = value; }
        }

        public string mdata
        {
            get { return _mdata; }
            set { _mdata = value; }
        }

        public string originalName
        {
            get { return _originalName; }
            set { _originalName = value; }
        }
    }
    public class Data
    {
        private string _title;
        private string _icon;

        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
    }
}
