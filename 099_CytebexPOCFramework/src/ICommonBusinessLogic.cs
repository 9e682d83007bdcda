/*
 * Lets a business object save or delete itself or a list of such objects, and query stored data
 * objects of one type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;

namespace Cytebex.POC.Framework
{
    public interface ICommonBusinessLogic
    {
        void Save();
        void Delete();
        /// <summary>
        /// By default, MergeOption.OverwriteChanges makes loaded values replace those of objects
        /// the context already tracks.
        /// </summary>
        IQueryable<T> LoadQuery<T>(MergeOption mergeOption = MergeOption.OverwriteChanges) where T : BaseDO;
        void Delete(List<ICommonBusinessLogic> bOList);
        void Save(List<ICommonBusinessLogic> bOList);
    }
}
