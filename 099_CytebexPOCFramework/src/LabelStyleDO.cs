/*
 * Describes a label style by type, content and creation time, together with the collection of
 * links that join it to label UIs.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class LabelStyleDO : BaseDO
    {
        private ICollection<LabelUIByLabelStyleDO> _labelUIByLabelStyles;

        public virtual string Type
        {
            get;
            set;
        }

        public virtual string Content
        {
            get;
            set;
        }

        public virtual DateTime CreateTime
        {
            get;
            set;
        }

        /// <summary>
        /// The collection is null until assigned; the setter stores the given reference and skips
        /// the write when the same reference comes in again.
        /// </summary>
        public virtual ICollection<LabelUIByLabelStyleDO> LabelUIByLabelStyles
        {
            get
            {
                return _labelUIByLabelStyles;
            }

            set
            {
                if (!Object.ReferenceEquals(_labelUIByLabelStyles, value))
                {
                    _labelUIByLabelStyles = value;
                }
            }
        }
    }
}
