using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// This class contains a collection of HazardScore and is used for
    /// serilizing or desrializeing to/from the xml format
    /// </summary>
    [Serializable]
    public class HazardScores
    {
        #region Variables
        /// <summary>
        /// The collection that hold the hazardscores
        /// </summary>
        [XmlElement(typeof(HazardScore))]
        public List<HazardScore> HazardScoreItems;
        #endregion

        #region Methods
        /// <summary>
        /// A constructor
        /// </summary>
        public HazardScores()
        {
            // The list is created here so that Add works right away. The XmlSerializer also fills
            // this same list when it reads the XML back.
            HazardScoreItems = new List<HazardScore>();  
        }

        /// <summary>
        /// Add a HazardScore into the HazardScoreItems
        /// </summary>
        /// <param name="hazardScore">the HazardScore need be added</param>
        [XmlInclude(typeof(HazardScore))]
        public void Add(HazardScore hazardScore)
        {
            // Null entries and duplicates are not checked; the item is added as it is.
            HazardScoreItems.Add(hazardScore);
        }
        #endregion
    }
}
