/*
 * Console routines that exercise the data accessor against analyte and panel data. They read and
 * print analytes, and they create or delete panels and analyte–panel links. Each deletion sets a
 * record's state to MARKED_FOR_DELETION and then passes it to SaveChanges, which carries out the
 * change.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.SQLDataAccess;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class AnalyteTest
    {
        public static void TestRead()
        {
            var result = DataAccessor.GetInstance().Load(new AnalyteDO());

            foreach (var ana in result)
            {
                Console.WriteLine("name={0}", ana.Name);
            }
        }


        /// <summary>
        /// Every analyte–panel link whose panel has ID 7 is marked and collected. They are then
        /// saved in one SaveChanges call, so an empty match saves an empty list.
        /// </summary>
        public static void TestDeleteAnalyteByPanel()
        {
            var result = DataAccessor.GetInstance().LoadQuery<AnalyteByPanelDO>().Where(c => c.Panel.ID.Equals(7));

            var list = new List<BaseDO>();
            foreach (var ap in result)
            {
                ap.SetState(DOState.MARKED_FOR_DELETION, true);
                list.Add(ap);
            }

            DataAccessor.GetInstance().SaveChanges(list);
        }

        /// <summary>
        /// The new panel is marked CREATED so that SaveChanges inserts it. The name is returned for
        /// later lookup, because the method does not read back an ID.
        /// </summary>
        public static String TestCreatePanel()
        {
            PanelDO panel = new PanelDO();
            panel.Name = "CBS";
            panel.SetState(DOState.CREATED, true);

            DataAccessor.GetInstance().SaveChanges(panel);

            return panel.Name;
        }

        public static void TestDeletePanel()
        {
            var name = TestCreatePanel();
            // The panel is looked up again by name after it is saved. First throws when no panel
            // with that name exists.
            var panel = DataAccessor.GetInstance().LoadQuery<PanelDO>().Where(c => c.Name.Equals(name)).First();
            panel.SetState(DOState.MARKED_FOR_DELETION, true);

            Console.WriteLine("id={0}/ name={1}", panel.ID, panel.Name);
            DataAccessor.GetInstance().SaveChanges(panel);
        }


        public static void TestReadAnalyte()
        {
            var result = DataAccessor.GetInstance().LoadQuery<AnalyteDO>();

            foreach (var ana in result)
            {
                Console.WriteLine(ana.Name);
            }
        }
    }
}
