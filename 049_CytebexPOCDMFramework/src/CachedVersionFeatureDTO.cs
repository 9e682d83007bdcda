/*
 * Cache entry that passes key, ID and value to the CachedItemDTO base constructor and adds a link
 * page string. Unlike the other data, the link page can be changed after construction.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class CachedVersionFeatureDTO : CachedItemDTO
    {
        private string _LinkPage;

        public CachedVersionFeatureDTO(string k, string id, object value, string link)
            : base(k, id, value)
        {
            this._LinkPage = link;
        }

        public string LinkPage
        {
            get
            {
                return _LinkPage;
            }
            set
            {
                _LinkPage = value;
            }
        }

    }
}
