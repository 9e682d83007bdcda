/*
 * Manages comment sets through BaseMgr, where add, update and delete each look the set up by ID
 * first. Each throws an Exception when the row's presence is not what the operation needs.
 * CommentSetBO merges incoming values into the stored set on update. Every query here selects by
 * ID or returns all rows, whatever deviceModelName holds.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using System.Data;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using System.Linq;
using Cytebex.POC.DM.TestManagement;

namespace Cytebex.POC.DM.TestSetupManagement
{
	public class CommentSetMgr :  BaseMgr, ICommentSetMgr
	{
        private CommentSetBO _commentSetBO;

        public CommentSetMgr()
            : base()
        {
            _commentSetBO = new CommentSetBO();
        }

        #region ICommentSetMgr Members

        public void Add(string deviceModelName, CommentSetDO commentSet)
        {
              // Existence is judged by ID, not name, so an incoming set whose ID matches a stored
              // row is rejected; the message still names it by Name.
              CommentSetDO o = this.LoadByName(deviceModelName, (int)commentSet.ID);
              if (o == null)
              {
                  this.Add(commentSet);
              }
              else
              {
                  string errMsg = String.Format("The comment set {0} exists already. Please use a different name.", commentSet.Name);
                  throw new Exception(errMsg);
              }
        }

        public void Delete(string deviceModelName, int commentSetID)
        {
            // This is the same ID query as LoadByName, and a missing ID throws.
            CommentSetDO o = this.LoadQuery<CommentSetDO>().Where<CommentSetDO>(c => c.ID == commentSetID).FirstOrDefault<CommentSetDO>();
            if (o != null)
            {
                this.Delete(o);
            }
            else
            {
                string errMsg = String.Format("Unable to find comment set {0}", commentSetID);
                throw new Exception(errMsg);
            }
        }

        public void Update(string deviceModelName,CommentSetDO commentSet)
        {
              CommentSetDO o = this.LoadByName(deviceModelName, (int)commentSet.ID);
              if (o != null)
              {
                  // The object returned by CommentSetBO.Update is the one that gets saved.
                  CommentSetDO dbo = this._commentSetBO.Update(o,commentSet);
                  this.Update(dbo);
              }
              else 
              {
                  string errMsg = String.Format("Unable to find comment set {0}", commentSet.Name);
                  throw new Exception(errMsg);
              }
        }

        public CommentSetDO LoadByName(string deviceModelName, int commentSetID)
        {
            // The set is matched on ID alone, and the result is null when none matches.
            CommentSetDO o =  this.LoadQuery<CommentSetDO>().Where<CommentSetDO>(c => c.ID == commentSetID).FirstOrDefault<CommentSetDO>();
            return o;
        }

        public List<CommentSetDO> LoadAll(string deviceModelName)
        {
            // Returns every comment set, whatever deviceModelName holds.
            List<CommentSetDO> lst = this.LoadQuery<CommentSetDO>().ToList<CommentSetDO>();
            return lst;
        }

        #endregion
    }
}
