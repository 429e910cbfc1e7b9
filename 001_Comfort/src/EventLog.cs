/*
 * Loads event type and parameter name tables from Config\eventlog.cfgx into static dictionaries,
 * then uses them to turn raw event-log strings into readable lines. LoadConfig must run before
 * FormatEntry, or every type prints as an unknown event. All callers share these tables, and each
 * load refills them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Comfort {
  public class EventLog {
    public static void LoadConfig() {
      // Only EventTypes and Parameters are emptied here; ParameterTypes entries are overwritten by
      // name.
      EventTypes.Clear();
      Parameters.Clear();

      XmlDocument xmlDoc = new XmlDocument();
      try {
        // This is a relative path, resolved against the process's current directory.
        xmlDoc.Load("Config\\eventlog.cfgx");
      }
      catch(Exception ex) {
        throw new Exception(String.Format("Error reading eventlog.cfgx: {0}", ex.Message));
      }

      try {
        XmlNode eventLogNode = xmlDoc.DocumentElement;
        if(eventLogNode.Name != "EventLog")
          throw new Exception("No EventLog node");

        foreach(XmlNode node in eventLogNode.ChildNodes) {
          if(node.Name == "EventTypes") {
            foreach(XmlNode etNode in node.ChildNodes) {
              if(etNode.Name != "EventType")
                throw new Exception("Invalid format in eventlog.cfgx");
              EventType eventType = new EventType();
              // Entries whose Number is not an integer are skipped without error. A repeated
              // Number makes Dictionary.Add throw, and a missing attribute raises a
              // NullReferenceException; both are rethrown by the outer catch as a format error.
              if(Int32.TryParse(etNode.Attributes["Number"].Value, out eventType.Number)) {
                eventType.Text = etNode.Attributes["Text"].Value;
                eventType.ParamType = etNode.Attributes["Parameter"].Value;
                EventTypes.Add(eventType.Number, eventType);
              }
            }
          }
          else if(node.Name == "ParameterTypes") {
            foreach(XmlNode ptNode in node.ChildNodes) {
              if(ptNode.Name != "ParameterType")
                throw new Exception("Invalid format in eventlog.cfgx");
              String paramName = ptNode.Attributes["Name"].Value;
              Int32 paramType;
              if(Int32.TryParse(ptNode.Attributes["Number"].Value, out paramType))
                ParameterTypes[paramName] = paramType;

              // ParameterType elements with the same Name share one value dictionary, so their
              // Value lists merge; a value Number repeated within that dictionary throws.
              if(!Parameters.ContainsKey(paramName))
                Parameters.Add(paramName, new Dictionary<int, string>());

              Dictionary<int, string> dict = Parameters[paramName];

              foreach(XmlNode vNode in ptNode.ChildNodes) {
                if(vNode.Name != "Value")
                  throw new Exception("Invalid format in eventlog.cfgx");
                String value = vNode.Attributes["Name"].Value;
                if(Int32.TryParse(vNode.Attributes["Number"].Value, out paramType))
                  dict.Add(paramType, value);
              }
            }
          }
        }
      }
      catch(Exception ex) {
        throw new Exception(String.Format("Invalid format in default.cfgx: {0}", ex.Message));
      }
    }

    /// <summary>
    /// Expects at least 16 characters. Positions 4-5 hold the month, 6-7 the day, 8-9 the hour and
    /// 10-11 the minute, all decimal; 12-13 hold the event type and 14-15 the parameter, both hex.
    /// A field that fails to parse stays 0, and a shorter string makes Substring throw.
    /// </summary>
    public static string FormatEntry(Configuration configuration, string eventString) {
      Int32 month = 0;
      Int32 date = 0;
      Int32 hour = 0;
      Int32 minute = 0;
      Int32 type = 0;
      Int32 param = 0;

      Int32.TryParse(eventString.Substring(4, 2), out month);
      Int32.TryParse(eventString.Substring(6, 2), out date);
      Int32.TryParse(eventString.Substring(8, 2), out hour);
      Int32.TryParse(eventString.Substring(10, 2), out minute);
      // Parsed as hex, so "1C" gives type 28 and "0A" gives parameter 10.
      Int32.TryParse(eventString.Substring(12, 2), NumberStyles.HexNumber, null, out type);
      Int32.TryParse(eventString.Substring(14, 2), NumberStyles.HexNumber, null, out param);

      StringBuilder sb = new StringBuilder();
      // The d2 format pads each field, so hour 9 and minute 5 print as "09:05 ".
      sb.Append(String.Format("{0:d2}/{1:d2} {2:d2}:{3:d2} ", month, date, hour, minute));

      if(!EventTypes.ContainsKey(type)) {
        sb.Append(String.Format(SR.GetString("UnknownEvent"), type, param));
      } 
      else {
        EventType et = EventTypes[type];
        sb.Append(et.Text);

        // Zone and Alarm parameters are named from the configuration as " name (number)", or as
        // the bare number when no name is found. A parameter type with no matching table adds
        // nothing after the event text.
        if(et.ParamType == "Zone") {
          String zoneText = ConfigListItem.GetListItemName(configuration.Zones, param);
          if(zoneText != null)
            sb.Append(String.Format(" {0} ({1})", zoneText, param));
          else
            sb.Append(String.Format(" {0}", param.ToString()));
        }
        else if(et.ParamType == "Alarm") {
          String alarmName = ConfigListItem.GetListItemName(configuration.AlarmTypes, param);
          if(alarmName != null)
            sb.Append(String.Format(" {0} ({1})", alarmName, param));
          else
            sb.Append(String.Format(" {0}", param.ToString()));
        }
        else if(Parameters.ContainsKey(et.ParamType)) {
          Dictionary<int, string> paramDict = Parameters[et.ParamType];
          if(paramDict.ContainsKey(param))
            sb.Append(" " + paramDict[param]);
          else
            sb.Append(String.Format(" {0}", param.ToString()));
        }
      }
      return sb.ToString();
    }

    public struct EventType {
      public Int32 Number;
      public String Text;
      public String ParamType;
    }

    public static Dictionary<String, Int32> ParameterTypes = new Dictionary<string,int>();

    /// <summary>
    /// Keyed by parameter type name, then by value number, giving the text shown for that value.
    /// </summary>
    public static Dictionary<String, Dictionary<Int32, String>> Parameters = new Dictionary<string,Dictionary<int,string>>();

    public static Dictionary<Int32, EventType> EventTypes = new Dictionary<int,EventType>();
  }
}
