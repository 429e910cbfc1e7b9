/*
 * Declares the page-switch and UCM request callback signatures and the two outcomes of a UCM
 * response.
 */
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;

namespace Comfort
{
    public delegate void SwitchPageHandler(string name);

    public delegate void RequestUcmHandler(string request, string expectedResponse);

    public enum UcmResponseStatus
    {
        OK,
        TimedOut
    }
}
