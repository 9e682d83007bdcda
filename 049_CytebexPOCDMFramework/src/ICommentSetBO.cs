/*
 * Declares loading, adding, deleting and updating the comment definitions inside one comment set,
 * with each call naming the device model the set belongs to.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
   public interface ICommentSetBO
    {
        ICollection<MethodCommentDefDO> LoadAllComments( string deviceModelName , CommentSetDO commentSet );
        void Add( string deviceModelName , CommentSetDO commentSet , MethodCommentDefDO comment );
        void Delete( string deviceModelName , CommentSetDO commentSet , MethodCommentDefDO comment);
        void Update( string deviceModelName , CommentSetDO commentSet , MethodCommentDefDO comment );
    }
}
