using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// IMethodMgr
    /// uc:UC-Method-Config-000.docx
    /// cc:Class Diagrams/Method Manager.jpg
    /// Core Manager interface start with Manager
    /// </summary>
    public interface IMethodMgr
    {
        /// <summary>
        /// Manages methods by name; LoadByName is the only single-item lookup.
        /// </summary>
        void Add(MethodDO method);

        void Delete(MethodDO method);

        void Update(MethodDO method);

        /// <summary>
        /// Names identify methods, so they are expected to be unique.
        /// </summary>
        MethodDO LoadByName(string methodName);

        List<MethodDO> LoadAll();
    }
}
