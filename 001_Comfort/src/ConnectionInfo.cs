/*
 * Holds the interface settings of a connection as five strings for display and XML storage. Each
 * value is a read-only grid property and an XML attribute. The serial fields are filtered to
 * appear when UcmInterface is "Serial", and the network fields when it is "Network". Values arrive
 * through the five-argument constructor or through the public setters during deserialization.
 */
using System;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Comfort
{
    /// <summary>
    /// A record of the last connection used, shown read-only. Values are set through the constructor or by XML deserialization.
    /// </summary>
    [Serializable]
    public class ConnectionInfo : FilterablePropertyBase
    {
        /// <summary>
        /// Starts empty rather than null, so an instance made by the parameterless constructor has
        /// a non-null value in every field until one is assigned.
        /// </summary>
        string ucmInterface = "";

        [SortedProperty(1), SRDisplayName("UcmInterface"), SRDescription("_UcmInterface"), SRCategory("LastConnectionProperties")]
        [ReadOnly(true), XmlAttribute]
        public string UcmInterface
        {
            get { return this.ucmInterface; }
            set { this.ucmInterface = value; }
        }

        string ucmSerialPort = "";

        [SortedProperty(2), SRDisplayName("SerialPort"), SRDescription("_SerialPort"), SRCategory("LastConnectionProperties")]
        [DynamicPropertyFilter("UcmInterface", "Serial")]
        [ReadOnly(true), XmlAttribute]
        public string UcmSerialPort
        {
            get { return this.ucmSerialPort; }
            set { this.ucmSerialPort = value; }
        }

        string ucmHandshake = "";

        [SortedProperty(3), SRDisplayName("Handshake"), SRDescription("_Handshake"), SRCategory("LastConnectionProperties")]
        [DynamicPropertyFilter("UcmInterface", "Serial")]
        [ReadOnly(true), XmlAttribute]
        public string UcmHandshake
        {
            get { return this.ucmHandshake; }
            set { this.ucmHandshake = value; }
        }

        string ucmNetworkAddress = "";

        [SortedProperty(4), SRDisplayName("NetworkAddress"), SRDescription("_NetworkAddress"), SRCategory("LastConnectionProperties")]
        [DynamicPropertyFilter("UcmInterface", "Network")]
        [ReadOnly(true), XmlAttribute]
        public string UcmNetworkAddress
        {
            get { return this.ucmNetworkAddress; }
            set { this.ucmNetworkAddress = value; }
        }
        
        string ucmNetworkPort = "";

        [SortedProperty(5), SRDisplayName("NetworkPort"), SRDescription("_NetworkPort"), SRCategory("LastConnectionProperties"), XmlAttribute]
        [DynamicPropertyFilter("UcmInterface", "Network")]
        [ReadOnly(true)]
        public string UcmNetworkPort
        {
            get { return this.ucmNetworkPort; }
            set { this.ucmNetworkPort = value; }
        }

        /// <summary>
        /// Parameterless constructor for XmlSerializer, which then fills the fields through the
        /// public setters.
        /// </summary>
        public ConnectionInfo()
		{
		}

        /// <summary>
        /// Arguments are stored unchanged, so a null argument replaces the empty default. The
        /// parameter order matches the SortedProperty order of the properties.
        /// </summary>
        public ConnectionInfo(string ucmInterface, string ucmSerialPort, string ucmHandshake, string ucmNetworkAddress, string ucmNetworkPort)
        {
            this.ucmInterface = ucmInterface;
            this.ucmSerialPort = ucmSerialPort;
            this.ucmHandshake = ucmHandshake;
            this.ucmNetworkAddress = ucmNetworkAddress;
            this.ucmNetworkPort = ucmNetworkPort;
        }
    }
}
