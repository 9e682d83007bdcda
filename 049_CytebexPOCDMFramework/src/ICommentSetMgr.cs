/*
 * Declares whole comment sets per device model: add, update, delete and load one by id, plus
 * listing every set of that model.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public interface ICommentSetMgr
    {
        void Add( string deviceModelName , CommentSetDO commentSet );
        void Delete( string deviceModelName , int commentSetID );
        void Update( string deviceModelName , CommentSetDO commentSet );
        CommentSetDO LoadByName( string deviceModelName , int commentSetID );
        List<CommentSetDO> LoadAll( string deviceModelName );
    }
}
