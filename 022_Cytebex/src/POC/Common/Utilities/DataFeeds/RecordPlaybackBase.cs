using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    /// <summary>
    /// Base with empty members for recording and playing back test results as text; subclasses
    /// override what they need.
    /// </summary>
    public class RecordPlaybackBase : IRecordPlaybackText
    {
        #region Protected Fields
        protected bool _isPlayback;
        /// <summary>
        /// Static, so the value is shared by every instance and subclass.
        /// </summary>
        protected static bool _notificationOn = false;
        #endregion Protected Fields

        #region Events
        public virtual event Action<RecordPlaybackInfo> RecordPlaybackEvent;
        #endregion Events

        #region Public Methods

        public virtual void Start()
        { }

        public virtual void Stop()
        { }

        /// <summary>
        /// Copies the delegate before the null check so a listener removed at the same moment
        /// cannot cause a null reference.
        /// </summary>
        private void _FireEvent(RecordPlaybackInfo info)
        {
            Action<RecordPlaybackInfo> evt = RecordPlaybackEvent;
            if (evt != null)
            {
                evt(info);
            }
        }
        #endregion

        #region IRecordPlayback

        #region Record
        /// <summary>
        /// This is not recording simple test data
        /// This is recording test record of different format Xml, Acu, MSg...
        /// Hence this function record test result in string format
        /// </summary>
        /// <param name="text">Text Containing test Result in specific format</param>
        public virtual void Record(string text)
        {
        }
        #endregion

        #region Playback
        /// <summary>
        /// This is not playing simple test data
        /// This is playback test record of different format Xml, Acu, MSg...
        /// Hence this function playback test result in string format
        /// </summary>
        /// <returns>Text Containing test Result in specific format</returns>
        public virtual string Playback()
        {
            // Null means no playback text is available.
            return null;
        }

        #endregion

        #region IsPlayback
        public bool IsPlayback
        {
            get { return _isPlayback; }
            set { _isPlayback = value; }
        }
        #endregion
        #endregion

        #region Initialize
        public virtual void Initialize(RecordPlaybackConfig config) 
        {
        }
        #endregion

        #region UnInitialize
        public virtual void UnInitialize()
        {
        }
        #endregion
    }
}
