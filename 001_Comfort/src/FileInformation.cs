/*
 * Holds the metadata for a saved file. The XmlAttribute marks make XmlSerializer write the
 * creator, version and timestamp as attributes of a single element. The timestamp defaults to
 * DateTime.MinValue and the two strings default to null.
 */
using System;
using System.Xml.Serialization;

namespace Comfort
{
    [Serializable]
    public class FileInformation
    {
        DateTime created = DateTime.MinValue;
        string createdBy = null;
        string version = null;

        [XmlAttribute]
        public string CreatedBy
        {
            get { return createdBy; }
            set { createdBy = value; }
        }

        [XmlAttribute]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        [XmlAttribute]
        public DateTime DateTime
        {
            get { return created; }
            set { created = value; }
        }


    }

}
