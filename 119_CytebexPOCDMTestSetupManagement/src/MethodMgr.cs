/*
 * Keeps methods unique by name. Adding goes through AddMethod, which stores a method only when no
 * row of that name exists and stamps it enabled with the current time. Delete, Update and LoadAll
 * throw NotSupportedException, so methods can only be added and looked up here.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System.Linq;
using Cytebex.POC.DM.TestManagement;

namespace Cytebex.POC.DM.TestSetupManagement
{
	public class MethodMgr : BaseMgr, IMethodMgr
	{
        public void AddMethod(string methodName)
		{
			MethodDO method = new MethodDO();
			method.Name = methodName;
            // A method added by name alone uses its name as its description.
            method.Description = method.Name;
            AddMethod(method);
        }

		public void AddMethod(MethodDO method)
		{
            // A name already stored makes the call do nothing, and nothing is thrown.
            if (FindMethodByName(method.Name) == null)
            {
                method.Enable = true;
                method.CreateTime = DateTime.Now;
                // base.Add is named explicitly because this.Add(MethodDO) calls back into
                // AddMethod and would loop.
                base.Add(method);
            }
		}

		public MethodDO FindMethod(String methodName)
		{
			return FindMethodByName(methodName);
		}

        public MethodDO FindMethodByName(String name)
        {
            MethodDO o = null;
            IQueryable<MethodDO> q = this.LoadQuery<MethodDO>().Where<MethodDO>(c => c.Name == name);
            // Count then First runs the query twice; the result is null when the name is absent.
            if (q.Count() > 0)
            {
                o = q.First();
            }
            return o;
        }

        public List<MethodDO> LoadMethods()
        {
            return this.Load<MethodDO>(new MethodDO());
        }

        #region IBaseMgr Members

        public void Add(MethodDO method)
        {
            this.AddMethod(method);
        }

        public void Delete(MethodDO method)
        {
            throw new NotSupportedException();
        }

        public void Update(MethodDO method)
        {
            throw new NotSupportedException();
        }

        public MethodDO LoadByName(string methodName)
        {
            return this.FindMethodByName(methodName);
        }

        public List<MethodDO> LoadAll()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
