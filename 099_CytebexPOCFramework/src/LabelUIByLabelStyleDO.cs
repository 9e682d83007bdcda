/*
 * Joins one LabelStyleDO to one LabelUIDO, holding both foreign keys and both objects; the key
 * setters drop an object whose ID no longer matches.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class LabelUIByLabelStyleDO : BaseDO
    {
        private long _labelStylePKID;
        private long _labelUIPKID;

        private LabelStyleDO _labelStyle;
        private LabelUIDO _labelUI;


        /// <summary>
        /// A plain stored number, separate from the two protected keys and unaffected by them.
        /// </summary>
        public virtual long LabelUIByLabelStyle
        {
            get;
            set;
        }

        /// <summary>
        /// With the key 4 and LabelStyle.ID 4, setting 9 clears LabelStyle and stores 9, while
        /// setting 4 again does nothing.
        /// </summary>
        protected virtual long LabelStylePKID
        {
            get { return _labelStylePKID; }

            set
            {
                if (_labelStylePKID != value)
                {
                    if (this.LabelStyle != null
                        && this.LabelStyle.ID != value)
                    {
                        this.LabelStyle = null;
                    }

                    _labelStylePKID = value;
                }
            }
        }

        /// <summary>
        /// The same rule applies to LabelUI, checked against LabelUI.ID.
        /// </summary>
        protected virtual long LabelUIPKID
        {
            get { return _labelUIPKID; }

            set
            {
                if (_labelUIPKID != value)
                {
                    if (this.LabelUI != null
                        && this.LabelUI.ID != value)
                    {
                        this.LabelUI = null;
                    }

                    _labelUIPKID = value;
                }
            }
        }

        public virtual DateTime CreateTime
        {
            get;
            set;
        }

     
        /// <summary>
        /// Neither object setter changes its key, so after a new object is assigned the key keeps
        /// its value until it is set on its own.
        /// </summary>
        public virtual LabelStyleDO LabelStyle
        {
            get
            {
                return _labelStyle;
            }

            set
            {
                if (!Object.ReferenceEquals(_labelStyle, value))
                {
                    _labelStyle = value;
                }
            }
        }

        public virtual LabelUIDO LabelUI
        {
            get
            {
                return _labelUI;
            }

            set
            {
                if (!Object.ReferenceEquals(_labelUI, value))
                {
                    _labelUI = value;
                }
            }
        }
    }
}
