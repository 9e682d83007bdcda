/*
 * Holds one filter panel's configuration: its label and title, combined filters, a date range, a
 * global location filter and group names.
 */
namespace Cytebex.POC.DM.Framework
{
    public class ComboFilterConfigDO
    {
        private bool _IsSystemDefault;
        public string Label { get; set; }
        public virtual FilterDO[] CombFilters { get; set; }
        public virtual DateRangeFilterDO DateRangeFilter { get; set; }
        public virtual FilterDO GlobalLocation { get; set; }
        public virtual string FilterPanelTitle { get; set; }
        public virtual string[] GroupNames { get; set; }
        /// <summary>
        /// The getter always returns false and the setter discards its value, so a subclass must
        /// override both to enable this.
        /// </summary>
        public virtual bool SupportUDAlert { get { return false; } set { } }
        public virtual bool IsSystemDefault
        {
            get { return _IsSystemDefault; }
            set
            {
                _IsSystemDefault = value;
            }
        }
    }
}
