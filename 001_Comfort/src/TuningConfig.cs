/*
 * Holds DSP tuning settings as an XML-serialisable list. TuningConfig carries a DSP type number as
 * an attribute and a list of TuningConfigItem entries. Each entry describes one adjustable value
 * by index, description, minimum, maximum, default and read-only flag, all written as XML
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    [Serializable]
    public class TuningConfig
    {
        private int dspType = 0;
        /// <summary>
        /// Starts as an empty list rather than null, so callers can enumerate it or add to it
        /// without a null check.
        /// </summary>
        private List<TuningConfigItem> items = new List<TuningConfigItem>();

        [XmlAttribute]
        public int DspType
        {
            get { return dspType; }
            set { dspType = value; }
        }
        public List<TuningConfigItem> Items
        {
            get { return items; }
            set { items = value; }
        }
    }

    [Serializable]
    public class TuningConfigItem
    {
        private int index = 0;
        private string description;
        private int minimum = 0;
        /// <summary>
        /// Maximum has no initialiser and starts at 0, like Minimum. Description starts as null.
        /// </summary>
        private int maximum;
        private int defaultValue = 0;
        private bool readOnly = false;

        [XmlAttribute]
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        [XmlAttribute]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        [XmlAttribute]
        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }
        [XmlAttribute]
        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }
        [XmlAttribute]
        public int Default
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }
        [XmlAttribute]
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }
    }
}
