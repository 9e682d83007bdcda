/*
 * Serves cartridge types as service operations over the BaseMgr data layer. It offers lookups by
 * ID, by name and by method name, plus add, update and delete. Each of add, update and delete
 * first checks whether the row exists and throws an Exception with a message when the check fails.
 * Before a cartridge type is added or updated, _LinkStored swaps its method and analytes for
 * stored rows of the same names. UpdateCartridgeType is a separate path that replaces every
 * analyte link of a cartridge type found by name.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System.Linq;
using System.Data.Objects;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TestManagement;

namespace Cytebex.POC.DM.TestSetupManagement
{
	public class CartridgeTypeMgr : BaseMgr, ICartridgeTypeMgr
	{
		/// <summary>
		/// Merge helper used only by Update, created once per manager.
		/// </summary>
		private CartridgeTypeBO _cartridgeTypeBO;

		public CartridgeTypeMgr()
            : base()
		{
			this._cartridgeTypeBO = new CartridgeTypeBO();
		}

        #region ICartridgeTypeMgr Members

        [OperationContract]
        public void Add(string method, CartridgeTypeDO cartridgeType)
        {
            // Names must be unique, and this lookup runs before anything is linked or stored, so a
            // clash throws with no change made.
            CartridgeTypeDO o = this.FindCartridgeTypeByName(cartridgeType.Name);
            if (o == null)
            {
                // Linking comes first so the object handed to the inherited single-argument Add
                // points at the stored method and analyte rows wherever one of the same name
                // exists.
                this._LinkStored(cartridgeType);
                this.Add(cartridgeType);
            }
            else
            {
                string errMsg = String.Format("The cartridgr type {0} exists already. Please use a different name.", cartridgeType.Name);
                throw new Exception(errMsg);
            }
        }

        [OperationContract]
        public void Delete(string method, int cartridgeID)
        {
            // The lookup is by ID through LoadByName, and a missing ID throws.
            CartridgeTypeDO o = this.LoadByName(method, cartridgeID);
            if (o != null)
            {
                this.Delete(o);
            }
            else
            {
                string errMsg = String.Format("Unable to find cartridge type {0}", cartridgeID);
                throw new Exception(errMsg);
            }
        }

        [OperationContract]
        public void Update(string method, CartridgeTypeDO updateCartridgeType)
        {
            // The incoming object's ID, cast to int, picks the stored row, while the error below
            // reports its Name.
            CartridgeTypeDO o = this.LoadByName(method, (int)updateCartridgeType.ID);
            if (o != null)
            {
                // Linking runs before the merge so that the method and analytes the merge sees are
                // stored rows wherever the names match.
                this._LinkStored(updateCartridgeType);
                this._cartridgeTypeBO.Update(o, updateCartridgeType);
                // The loaded row o is what gets saved, not updateCartridgeType, so whatever
                // CartridgeTypeBO.Update changes has to land on o.
                this.Update(o);
            }
            else
            {
                string errMsg = String.Format("Unable to find cartridge type {0}", updateCartridgeType.Name);
                throw new Exception(errMsg);
            }
        }

        /// <summary>
        /// The method and analytes named on the screen are swapped for the stored rows of those
        /// names, loaded through this manager's context; a name with no stored row stays new.
        /// </summary>
        private void _LinkStored(CartridgeTypeDO cartridgeType)
        {
            // Method and every analyte must be non-null, since their names are read before any
            // lookup; each name is held in a local that the query compares against.
            string methodName = cartridgeType.Method.Name;
            cartridgeType.Method = this.LoadQuery<MethodDO>().Where(c => c.Name == methodName).FirstOrDefault() ?? cartridgeType.Method;
            foreach (AnalyteByCartridgeTypeDO analyteBy in cartridgeType.AnalyteByCartridgeTypes)
            {
                string analyteName = analyteBy.Analyte.Name;
                analyteBy.Analyte = this.LoadQuery<AnalyteDO>().Where(c => c.Name == analyteName).FirstOrDefault() ?? analyteBy.Analyte;
            }
        }

        [OperationContract]
        public CartridgeTypeDO LoadByName(string method, int cartridgeID)
        {
            // The row is matched on ID alone, and the result is null when no row matches.
            CartridgeTypeDO o = this.LoadQuery<CartridgeTypeDO>().Where<CartridgeTypeDO>(c => c.ID == cartridgeID).FirstOrDefault();
            return o;
        }

        [OperationContract]
        public List<CartridgeTypeDO> LoadAll(string method)
        {
            List<CartridgeTypeDO> lst = new List<CartridgeTypeDO>();
            // "ALL" returns every cartridge type and null returns the empty list made above. Any
            // other value keeps only rows whose method has that name, so "X" skips rows with no
            // method and rows whose method is "Y".
            if (method == "ALL")
            {
                lst = this.LoadQuery<CartridgeTypeDO>().ToList<CartridgeTypeDO>();
            }
            else if (method != null)
            {
                lst = this.LoadQuery<CartridgeTypeDO>().Where<CartridgeTypeDO>(c => c.Method != null && c.Method.Name == method).ToList<CartridgeTypeDO>();
            }
                       
            return lst;
          
        }

        [OperationContract]
        public CartridgeTypeDO FindCartridgeTypeByName(string cartridgeName)
        {
            CartridgeTypeDO o = null;
            IQueryable<CartridgeTypeDO> _q = this.LoadQuery<CartridgeTypeDO>();
            IQueryable<CartridgeTypeDO> q = _q.Where<CartridgeTypeDO>(c => c.Name == cartridgeName);
            // Count then First runs the query twice; the result is the first match, or null when
            // the name is absent.
            if (q.Count() > 0)
            {
                o = q.First();
            }
            return o;
        }

        [OperationContract]
        public CartridgeTypeDO FindCartridgeTypeByName2(string cartridgeName)
        {
            // Unlike FindCartridgeTypeByName, this queries through its own DataAccessor, disposed
            // on leaving the block, using MergeOption.OverwriteChanges so already tracked entities
            // take the database values.
            using (Common.DataProvider.DataAccessor proxy = new DataAccessor())
            {
                CartridgeTypeDO o = null;
                IQueryable<CartridgeTypeDO> _q = proxy.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges);
                IQueryable<CartridgeTypeDO> q = _q.Where<CartridgeTypeDO>(c => c.Name == cartridgeName);
                if (q.Count() > 0)
                {
                    o = q.First();
                }
                return o;
            }
        }

        [OperationContract]
        public Boolean CartridgeContainsAnalyte(CartridgeTypeDO cartrigeType, AnalyteDO analyte)
        {
            Boolean retVal = false;

            AnalyteMgr mgr = new AnalyteMgr();
            // Analytes are matched by Name, not ID, against those AnalyteMgr finds for the
            // cartridge type, and any match gives true.
            List<AnalyteDO> lst = mgr.FindAnalyteByCartridgeType(cartrigeType).Where<AnalyteDO>(c => c.Name == analyte.Name).ToList<AnalyteDO>();
            if (lst.Count > 0)
            {
                retVal = true;
            }

            return retVal;
        }

        [OperationContract]
        public void UpdateCartridgeType(CartridgeTypeDO cartridgeType, List<AnalyteDO> analytes)
        {
            CartridgeTypeMgr mgr = new CartridgeTypeMgr();

            // cartridgeType.Name is read before the null check below. Because of that, the call
            // does nothing only when analytes is null or no stored row has this name.
            CartridgeTypeDO dbo = mgr.FindCartridgeTypeByName(cartridgeType.Name);

            if (dbo != null && cartridgeType != null && analytes != null)
            {
                // Every existing link is deleted first, then the collection is rebuilt with one
                // new link per analyte. Stored {A,B} with analytes {B,C} thus ends with fresh
                // links for B and C.
                List<BaseDO> removeLst = new List<BaseDO>();
                foreach (AnalyteByCartridgeTypeDO analyteByCartridgeType in dbo.AnalyteByCartridgeTypes)
                {
                    removeLst.Add(analyteByCartridgeType);
                }

                if (removeLst.Count > 0)
                {
                    this.Delete(removeLst);
                }

                dbo.AnalyteByCartridgeTypes = new List<AnalyteByCartridgeTypeDO>();
                foreach (AnalyteDO a in analytes)
                {
                    AnalyteByCartridgeTypeDO analyteByCartridgeType = new AnalyteByCartridgeTypeDO();
                    analyteByCartridgeType.CartridgeType = cartridgeType;
                    analyteByCartridgeType.Analyte = a;
                    analyteByCartridgeType.CreateTime = DateTime.Now;
                    dbo.AnalyteByCartridgeTypes.Add(analyteByCartridgeType);
                }

                // Only these four fields are copied, so Name and the other fields of dbo keep
                // their stored values.
                dbo.Description = cartridgeType.Description;
                dbo.Method = cartridgeType.Method;
                dbo.Active = cartridgeType.Active;
                dbo.DisplayOrder = cartridgeType.DisplayOrder;
                this.Update(dbo);
            }
        }

        #endregion
    }
}
