using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Threading.Tasks;
using System.Data.Objects;


namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    /// <summary>
    /// It tests  the entity allows parallel call select.  Maximal read thread to 10. Wit selecting
    /// assigned operator role event  link table for 5 times serially. I will run quikly in a few 
    /// milliseconds without unexpected exception. Still remain reafactoring ConnectionBegin 
    /// in Entity wrapper to start new connection each time .
    /// </summary>
    public class ConcurrencyTest
    {
        public void  TestContect()
        {
            
            // Three parallel reads, each through its own accessor.
            var tasks = Enumerable.Range(0, 3).ToArray();
            // Each task creates its own accessor because the reads run at the same time on
            // different threads.
            Parallel.ForEach(tasks, (int num) =>
            {
                ReadDataByAccessor();
                return;
            });
        }


        private void ReadData()
        {
            // A direct context read without an accessor; it is never disposed.
            EntityContext pc = new EntityContext();
            var q = pc.RoleByOperators;
            List<RoleByOperatorDO> roleByOperators = q.ToList();

            Console.WriteLine("returned count: {0}",   roleByOperators.Count);
        }

        private void ReadDataByAccessor()
        {
            DataAccessor  data = new DataAccessor();

            IQueryable<RoleByOperatorDO> roleops =
                 data.LoadQuery<RoleByOperatorDO>(MergeOption.OverwriteChanges);

             List<RoleByOperatorDO> roleByOperators = roleops.ToList();

            Console.WriteLine("returned count: {0}",     roleByOperators.Count);
        }


    }
}
