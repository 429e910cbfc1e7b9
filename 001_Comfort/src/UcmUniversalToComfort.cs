/*
 * Grid object holding a Configuration reference that is excluded from binary serialization by
 * NonSerialized and hidden from XML and the grid by its property attributes.
 */
using System;
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Comfort
{
    [Serializable]
    public class UcmUniversalToComfort : FilterablePropertyBase
    {
        /// <summary>
        /// Not restored by construction or binary deserialization, so it must be assigned
        /// afterwards through Configuration.
        /// </summary>
        [NonSerialized]
        protected Configuration configuration;
        [XmlIgnore, Browsable(false)]
        public Configuration Configuration
        {
            get { return configuration; }
            set { configuration = value; }
        }

        #region Static Encode/Decode Methods

        public static void Encode(UcmUniversal ucmUniversal)
        {
        }

        public static void Decode(UcmUniversal ucmUniversal)
        {
        }

        static public void GetIoMapRange(List<IoMapRange> rangeList, UcmKnx ucmKnx)
        {
        }

        #endregion

    }
}
