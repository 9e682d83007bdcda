/*
 * Holds an id, a parent name and a name for a node, and orders nodes by name alone through
 * IComparable.
 */
using System;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    internal class TempNode : IComparable
    {
        private long ID
        {
            get;
            set;
        }

        private string ParentName
        {
            get;
            set;
        }

        private string Name
        {
            get;
            set;
        }

        public TempNode()
        {
        }

        public TempNode(string id, string parentName, string name)
        {
            // long.Parse throws on a non-numeric id.
            ID = long.Parse(id);
            ParentName = parentName;
            Name = name;
        }

        public int CompareTo(object that)
        {
            // Comparing with anything other than a TempNode throws on this cast.
            TempNode other = (TempNode)that;
            return Name.CompareTo(other.Name);
        }
    }
}
