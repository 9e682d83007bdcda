/*
 * Orders SelectCmd instances by ColName using culture-sensitive string comparison; a null ColName
 * in the first argument throws.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    class SelectCmdComparator : Comparer<SelectCmd>
    {
        public override int Compare(SelectCmd cmd1, SelectCmd cmd2)
        {
            return cmd1.ColName.CompareTo(cmd2.ColName);
        }
    }
}
