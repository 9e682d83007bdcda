/*
 * Keeps a report template's ReportFilters collection and each filter's ReportTemplate in step from
 * the template's side, by listening to CollectionChanged on a FixupCollection.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class ReportTemplateDO : BaseDO
    {
        private ICollection<ReportFilterDO> _reportFilters;
       
        public virtual string URL { get; set; }
        public virtual string Type { get; set; }
       
        public virtual DateTime? CreateTime { get; set; }
       
        public virtual ICollection<ReportFilterDO> ReportFilters
        {
            get
            {
                // The collection is created on first read with the handler attached, so readers
                // never see it as null.
                if (_reportFilters == null)
                {
                    var newCollection = new FixupCollection<ReportFilterDO>();
                    newCollection.CollectionChanged += FixupReportFilters;
                    _reportFilters = newCollection;
                }
                return _reportFilters;
            }
            set
            {
                if (!ReferenceEquals(_reportFilters, value))
                {
                    // Only FixupCollection instances are watched; any other ICollection assigned
                    // here gets no handler. Items already in an assigned collection are not fixed
                    // up.
                    var previousValue = _reportFilters as FixupCollection<ReportFilterDO>;

                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupReportFilters;
                    }

                    _reportFilters = value;
                    var newValue = value as FixupCollection<ReportFilterDO>;

                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupReportFilters;
                    }
                }
            }
        }

        void FixupReportFilters(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (ReportFilterDO item in e.NewItems)
                {
                    // Adding a filter points it at this template, which in turn sets the filter's
                    // key; if the filter already points here, its setter does nothing.
                    item.ReportTemplate = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (ReportFilterDO item in e.OldItems)
                {
                    // Only a filter that still points at this template is detached, and detaching
                    // it sets its key to null.
                    if (ReferenceEquals(item.ReportTemplate, this))
                    {
                        item.ReportTemplate = null;
                    }
                }
            }
        }
    }
}
