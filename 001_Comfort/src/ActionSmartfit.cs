/*
 * Represents one Smartfit response action and converts it between three forms: the text line that
 * Compile reads and ToSource writes, the byte sequence that Encode writes and Decode reads, and
 * the property-grid fields the user edits. The operation value drives everything else. It indexes
 * the paired ClassID1 and ClassID2 bytes, decides the instance and length bytes, and decides
 * whether setpoint and status or the two modes and the on/off flag are carried. Compile and Decode
 * each build a fresh instance and fill only the fields that operation uses, so the other fields
 * keep their defaults.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Comfort {
  [Serializable]
  public class ActionSmartfit : ResponseAction {
    /// <summary>
    /// Its integer value is the index into ClassID1 and ClassID2, so the order of
    /// SmartfitOperationType and those two arrays must stay aligned.
    /// </summary>
    private SmartfitOperationType operation;
    /// <summary>
    /// Compile and Decode only ever store 1 to 8 here; Encode sends it as 0x10 plus this number.
    /// </summary>
    private Byte ucmNumber;
    private OverrideStatus status;
    private Int32 setpoint;
    private Boolean on;
    private OverrideMode heatingMode;
    private OverrideMode hotWaterMode;

    /// <summary>
    /// Entry i of ClassID1 and entry i of ClassID2 form the byte pair for operation i. Decode takes
    /// the first pair that matches, so a pair repeated later in the arrays could never decode to
    /// its own operation.
    /// </summary>
    private static byte[] ClassID1 = { 0x10, 0x23, 0x0B, 0x31, 0x30, 0x12, 0x10, 0x30, 0x23, 0x31 };
    private static byte[] ClassID2 = { 0x70, 0x49, 0x01, 0x10, 0xD0, 0x60, 0xA0, 0xC9, 0x09, 0x3F };

    public static byte ActionCode = 0xC5;
    private static String template = "Smartfit {0} {1} +"; 


    [SRCategory("SmartfitAction")]
    [SortedProperty(100)]
    [SRDisplayName("Description"), SRDescription("_ResponseDescription")]
    public override String Description {
      get { return description; }
      set { description = value; }
    }
    private String description = "";

    [SRCategory("SmartfitAction")]
    [SortedProperty(1)]
    [SRDisplayName("SmartfitAction"), SRDescription("_SmartfitAction")]
    [SRPropertyValueDisplayedAs("OverrideSchedule", "OverrideHeatingSP", 
                                "QueryFrost", "QueryHeatingDemand", "QueryHWDemand", 
                                "QueryHWTemp", "QueryHWTempSP", "QueryRoomTemp", "QueryRoomTempSP", 
                                "QueryTimeSync")]
    public SmartfitOperationType SmartfitAction {
      get { return operation; }
      set { operation = value; }
    }

    [SRCategory("SmartfitAction")]
    [SortedProperty(2)]
    [SRDisplayName("UcmName"), SRDescription("_UcmName")]
    [PropertyFeel("list")]
    public String UcmName {
      get {
        // The name is looked up from the stored number in configuration.UCMs, and the setter
        // stores the number found for the chosen name, so only the number is kept.
        return ConfigListItem.GetListItemName(configuration.UCMs, ucmNumber);
      }
      set {
        ucmNumber = (Byte)ConfigListItem.GetListItemNumber(configuration.UCMs, value);
      }
    }

    /// <summary>
    /// The filter attribute ties this field to SmartfitAction being OverrideHeatingSP, as it does
    /// for Setpoint; the fields below are tied to OverrideSchedule in the same way.
    /// </summary>
    [SRCategory("SmartfitAction")]
    [SortedProperty(3)]
    [SRDisplayName("Status"), SRDescription("_SmartfitStatus")]
    [DynamicPropertyFilter("SmartfitAction", "OverrideHeatingSP")]
    public OverrideStatus Status {
      get { return status; }
      set { status = value; }
    }

    /// <summary>
    /// Held in whole units; Encode sends it multiplied by 100.
    /// </summary>
    [SRCategory("SmartfitAction")]
    [SortedProperty(4)]
    [SRDisplayName("Setpoint"), SRDescription("_SmartfitSetpoint")]
    [DynamicPropertyFilter("SmartfitAction", "OverrideHeatingSP")]
    public Int32 Setpoint {
      get { return setpoint; }
      set { setpoint = value; }
    }

    [SRCategory("SmartfitAction")]
    [SortedProperty(5)]
    [SRDisplayName("OnOff"), SRDescription("_SmartfitOverrideOnOff")]
    [PropertyFeel("checkbox")]
    [SRPropertyValueDisplayedAs("On", "Off")]
    [PropertyLook(typeof(PropertyCheckboxLook))]
    [DynamicPropertyFilter("SmartfitAction", "OverrideSchedule")]
    public Boolean On {
      get { return on; }
      set { on = value; }
    }

    [SRCategory("SmartfitAction")]
    [SortedProperty(6)]
    [SRDisplayName("HeatingMode"), SRDescription("_SmartfitHeatingMode")]
    [SRPropertyValueDisplayedAs("Off", "Automatic", "Once", "Continuous")]
    [PropertyLook(typeof(PropertyRadioButtonLook))]
    [PropertyFeel("radiobutton")]
    [DynamicPropertyFilter("SmartfitAction", "OverrideSchedule")]
    public OverrideMode HeatingMode {
      get { return heatingMode; }
      set { heatingMode = value; }
    }

    [SRCategory("SmartfitAction")]
    [SortedProperty(7)]
    [SRDisplayName("HotWaterMode"), SRDescription("_SmartfitHotWaterMode")]
    [SRPropertyValueDisplayedAs("Off", "Automatic", "Once", "Continuous")]
    [PropertyLook(typeof(PropertyRadioButtonLook))]
    [PropertyFeel("radiobutton")]
    [DynamicPropertyFilter("SmartfitAction", "OverrideSchedule")]
    public OverrideMode HotWaterMode {
      get { return hotWaterMode; }
      set { hotWaterMode = value; }
    }

    public override string GetDescriptionId() {
      return "Smartfit";
    }

    /// <summary>
    /// parameters[0] is the operation name, matched case-insensitively, and parameters[1] is the
    /// UCM number. OverrideHeatingSP and OverrideSchedule each need exactly four parameters. Every
    /// failure is raised as an Exception whose message quotes the whole line.
    /// </summary>
    public static ResponseAction Compile(string line, string[] parameters,
        Configuration configuration) {

      ActionSmartfit action = new ActionSmartfit();

      try {
        action.operation = (SmartfitOperationType)Enum.Parse(typeof(SmartfitOperationType), parameters[0], true);
      }
      catch {
        throw new Exception(String.Format("Invalid Smartfit action: {0}", line));
      }

      Int32 ucm;
      // Only 1 to 8 pass, so "0" or "9" throws.
      if(!Int32.TryParse(parameters[1], out ucm) || ucm < 1 || ucm > 8)
        throw new Exception(String.Format("Invalid UCM number: {0}", line));

      action.ucmNumber = (Byte)ucm;

      if(action.operation == SmartfitOperationType.OverrideHeatingSP) {
        if(parameters.Length != 4)
          throw new Exception(String.Format("Invalid syntax: {0}", line));
        // The ucm variable is reused as scratch for the setpoint, which must be 0 to 50.
        if(!Int32.TryParse(parameters[2], out ucm) || ucm < 0 || ucm > 50)
          throw new Exception(String.Format("Invalid setpoint value: {0}", line));
        action.setpoint = ucm;
        try {
          // The status is given as its number, for example 1 for Temporary.
          action.status = (OverrideStatus)Int32.Parse(parameters[3]);
        }
        catch {
          throw new Exception(String.Format("Invalid Smartfit status: {0}", line));
        }
      }
      else if(action.operation == SmartfitOperationType.OverrideSchedule) {
        if(parameters.Length != 4)
          throw new Exception(String.Format("Invalid syntax: {0}", line));
        try {
          if(!Int32.TryParse(parameters[2], out ucm))
            throw new Exception(String.Format("Invalid override value: {0}", line));
          // The third parameter packs both modes, with heating in the low nibble and hot water in
          // the high nibble. For example, 50 (0x32) gives heating Once (2) and hot water
          // Continuous (3).
          action.heatingMode = (OverrideMode)(ucm & 0x0F);
          action.hotWaterMode = (OverrideMode)(ucm >> 4);
        }
        catch {
          throw new Exception(String.Format("Invalid Smartfit mode: {0}", line));
        }
        // Values above 1 are rejected, and 1 means on.
        if(!Int32.TryParse(parameters[3], out ucm) || ucm > 1)
          throw new Exception(String.Format("Invalid on/off value: {0}", line));
        action.on = ucm == 1;
      }
      return action;
    }

    /// <summary>
    /// The byte layout is: action code, 0x10 plus the UCM number, the two class ID bytes, an
    /// instance byte, a length byte, then data for the two override operations only. Decode checks
    /// these same positions in this order after unescaping, so any change must be made in both
    /// methods.
    /// </summary>
    public override Byte[] Encode() {
      // Action code, conditions, protocol, destination address, data length

      List<Byte> codes = new List<Byte>();

      // 1. action code
      codes.Add(ActionCode);

      // 2. conditions
      codes.Add((Byte)(0x10 + ucmNumber));

      // 3. protocol and destination address
      codes.Add(ClassID1[(Int32)operation]);
      codes.Add(ClassID2[(Int32)operation]);

      // QueryHWTempSP and QueryTimeSync take instance byte 0, and every other operation takes 1.
      if(operation == SmartfitOperationType.QueryHWTempSP || operation == SmartfitOperationType.QueryTimeSync)
        codes.Add(0x00);
      else
        codes.Add(0x01);

      // 4. data length
      if(operation == SmartfitOperationType.OverrideHeatingSP || operation == SmartfitOperationType.OverrideSchedule)
        codes.Add(0x01);
      else
        codes.Add(0x00);

      // 5. data
      if(operation == SmartfitOperationType.OverrideHeatingSP) {
        // The setpoint is sent in hundredths, high byte first. For example, 21 becomes 2100 =
        // 0x0834, written as 0x08 and then 0x34.
        codes.Add((Byte)((setpoint * 100) >> 8));
        codes.Add((Byte)((setpoint * 100) & 0xFF));
        codes.Add((Byte)status);
      }
      else if(operation == SmartfitOperationType.OverrideSchedule) {
        // Uses the same nibble packing as Compile's third parameter, so heating Once (2) with hot
        // water Continuous (3) gives 0x32.
        codes.Add((Byte)((Int32)heatingMode + ((Int32)hotWaterMode << 4)));
        codes.Add((on) ? (Byte)01 : (Byte)00);
      }

      // The helper works on the list in place, before the list becomes the returned array.
      ActionUtil.ReplaceFFAndTerminate(codes);
      return codes.ToArray();
    }

    /// <summary>
    /// Writes the parameters in the order Compile reads them after the Smartfit keyword. For
    /// example, it produces "Smartfit OverrideHeatingSP 3 21 1" followed by DescriptionSuffix.
    /// </summary>
    public override String ToSource() {
      StringBuilder sb = new StringBuilder();
      sb.Append("Smartfit ");
      sb.Append(operation.ToString());

      sb.Append(" ");
      sb.Append(ucmNumber.ToString());

      if(operation == SmartfitOperationType.OverrideHeatingSP) {
        sb.Append(" ");
        sb.Append(setpoint.ToString());
        sb.Append(" ");
        sb.Append(((Int32)status).ToString());
      }
      else if(operation == SmartfitOperationType.OverrideSchedule) {
        sb.Append(" ");
        // Writes the packed heating and hot-water modes as one decimal number, the form that
        // Compile splits into nibbles.
        sb.Append(((Int32)heatingMode + ((Int32)hotWaterMode << 4)).ToString());
        sb.Append(" ");
        sb.Append((on) ? "1" : "0");
      }
      sb.Append(DescriptionSuffix);
      return sb.ToString();
    }

    /// <summary>
    /// origIndex is passed by reference to ActionUtil.Unescape and copied back into index at the
    /// end, so the caller resumes wherever Unescape left that position. Byte 0 of the unescaped
    /// codes is not examined here. Bytes 1 to 5 are checked against what Encode writes, and any
    /// mismatch throws.
    /// </summary>
    public static ResponseAction Decode(Byte[] actionCodes, ref Int32 index,
        Configuration configuration) {
      Int32 origIndex = index;
      Byte[] escapedActionCodes = ActionUtil.Unescape(actionCodes, index, ref origIndex);
      ActionSmartfit action = new ActionSmartfit();

      // For example, 0x13 gives UCM 3, which must also exist in the configuration with type
      // Smartfit.
      Int32 ucm = escapedActionCodes[1] - 0x10;
      if(ucm < 1 || ucm > 8)
        throw new Exception(String.Format("Invalid UCM value: {0}", escapedActionCodes[1]));
      UCM smUcm = ConfigListItem.GetUcm(configuration.UCMs, ucm);
      if(smUcm == null || smUcm.Type != UCM.UcmType.Smartfit)
        throw new Exception(String.Format("Not a Smartfit UCM: {0}", ucm));
      action.ucmNumber = (Byte)ucm;

      // find operation type
      Byte b1 = escapedActionCodes[2];
      Byte b2 = escapedActionCodes[3];
      Int32 i = 0;

      // A linear search for the class ID pair; the matching index becomes the operation, and no
      // match throws.
      for(; i < ClassID1.Length; i++) {
        if(b1 == ClassID1[i] && b2 == ClassID2[i])
          break;
      }
      if(i >= ClassID1.Length)
        throw new Exception(String.Format("Invalid Smartfit class IDs: {0},{1}", b1, b2));
      action.operation = (SmartfitOperationType)i;

      Byte b3 = escapedActionCodes[4];
      if(action.operation == SmartfitOperationType.QueryHWTempSP || action.operation == SmartfitOperationType.QueryTimeSync) {
        if(b3 != 0x00)
          throw new Exception(String.Format("Invalid Smartfit instance code: {0}", b3));
      }
      else if(b3 != 0x01)
        throw new Exception(String.Format("Invalid Smartfit instance code: {0}", b3));
      
      // data length
      Byte b4 = escapedActionCodes[5];
      if(action.operation == SmartfitOperationType.OverrideHeatingSP || action.operation == SmartfitOperationType.OverrideSchedule) {
        if(b4 != 0x01)
          throw new Exception(String.Format("Invalid Smartfit service code: {0}", b4));
      }
      else if(b4 != 0x00)
        throw new Exception(String.Format("Invalid Smartfit service code: {0}", b4));

      // parameters
      if(action.operation == SmartfitOperationType.OverrideHeatingSP) {
        // Integer division drops the hundredths. For example, 0x08 and 0x34 make 2100, giving 21,
        // and 2150 would also give 21.
        action.setpoint = ((escapedActionCodes[6] << 8) + escapedActionCodes[7]) / 100;
        action.status = (OverrideStatus)escapedActionCodes[8];
      }
      else if(action.operation == SmartfitOperationType.OverrideSchedule) {
        action.heatingMode = (OverrideMode)(escapedActionCodes[6] & 0x0F);
        action.hotWaterMode = (OverrideMode)(escapedActionCodes[6] >> 4);
        action.on = escapedActionCodes[7] == 1;
      }

      index = origIndex;
      return action;
    }

    /// <summary>
    /// Values 0 to 3 fit in four bits, which the nibble packing in Compile, Encode, ToSource and
    /// Decode relies on.
    /// </summary>
    [Flags]
    public enum OverrideMode {
      Off = 0x00,
      Automatic = 0x01,
      Once = 0x02,
      Continuous = 0x03
    }

    public enum OverrideStatus {
      NoOverride = 0,
      Temporary = 1,
      Hold = 2
    }

    /// <summary>
    /// The order matters: each value's position indexes ClassID1 and ClassID2 and lines up with the
    /// display names listed on SmartfitAction.
    /// </summary>
    public enum SmartfitOperationType {
      OverrideSchedule,
      OverrideHeatingSP,
      QueryFrost,
      QueryHeatingDemand,
      QueryHWDemand,
      QueryHWTemp,
      QueryHWTempSP,
      QueryRoomTemp,
      QueryRoomTempSP,
      QueryTimeSync
    }
  }
}
