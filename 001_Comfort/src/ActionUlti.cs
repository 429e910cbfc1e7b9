/*
 * Models one Ulti response action and moves it between three forms. Compile parses it from source
 * text and ToSource writes it back; Encode builds the byte command and Decode reads it back; the
 * property-grid fields let an editor set it. All forms share one state: the operation, a UCM
 * number from 1 to 8, and a scene, device or remote unit id, of which only the field the operation
 * uses carries meaning. Encode packs the operation and its value into one number sent as two hex
 * ASCII characters, and Decode maps that number back by range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Comfort
{
	[Serializable]
	public class ActionUlti : ResponseAction
	{
		/// <summary>
		/// First byte Encode writes for every Ulti command.
		/// </summary>
		public static byte ActionCode = 0xC5;
		private static string template = "Ulti {0} {1} +";

		public enum UltiOperationType { AllOff, DeleteScene, DimDown, DimUp, GoToScene, ProgramDevice, ProgramScene, SetRemoteUnitId, ToggleDevice };

		private string description = "";
		private UltiOperationType operation;
		private byte scene = 0;
		private byte device = 0;
		private byte remoteUnitId = 0;
		private byte ucmNumber;

		[SRDisplayNameAttribute("Description"), SRDescriptionAttribute("_ResponseDescription"), VisualHint.SmartPropertyGrid.SortedProperty(100), SRCategoryAttribute("UltiAction")]
		public override string Description
		{
			get { return description; }
			set { description = value; }
		}

		[SRDisplayNameAttribute("UltiAction"), SRDescriptionAttribute("_UltiAction"), VisualHint.SmartPropertyGrid.SortedProperty(1), SRCategoryAttribute("UltiAction"), SRPropertyValueDisplayedAsAttribute(new string[] { "AllOff", "DeleteScene", "DimDown", "DimUp", "GoToScene", "ProgramDevice", "ProgramScene", "SetRemoteUnitId", "ToggleDevice" })]
		public UltiOperationType UltiAction
		{
			get { return operation; }
			set { operation = value; }
		}

		[SRDisplayNameAttribute("UcmName"), SRDescriptionAttribute("_UcmName"), VisualHint.SmartPropertyGrid.SortedProperty(2), SRCategoryAttribute("UltiAction"), VisualHint.SmartPropertyGrid.PropertyFeel("list")]
		public string UcmName
		{
			// The stored number is resolved to a name through the configuration's UCM list on each
			// read, and the setter maps a chosen name back to its number, cast to byte.
			get { return ConfigListItem.GetListItemName(configuration.UCMs, ucmNumber); }
			set { ucmNumber = (byte)ConfigListItem.GetListItemNumber(configuration.UCMs, value); }
		}

		/// <summary>
		/// The grid validator holds Scene to 0..4, the same range Compile accepts.
		/// </summary>
		[SRDisplayNameAttribute("Scene"), SRDescriptionAttribute("_UltiScene"), VisualHint.SmartPropertyGrid.SortedProperty(3), SRCategoryAttribute("UltiAction"), VisualHint.SmartPropertyGrid.PropertyFeel("editupdown"), VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), new object[] { (byte)0, (byte)4 }), DynamicPropertyFilter("UltiAction", "GoToScene,ProgramScene")]
		public byte Scene
		{
			get { return scene; }
			set { scene = value; }
		}

		[SRDisplayNameAttribute("Device"), SRDescriptionAttribute("_UltiDevice"), VisualHint.SmartPropertyGrid.SortedProperty(4), SRCategoryAttribute("UltiAction"), VisualHint.SmartPropertyGrid.PropertyFeel("editupdown"), VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), new object[] { (byte)0, (byte)4 }), DynamicPropertyFilter("UltiAction", "ProgramDevice,ToggleDevice")]
		public byte Device
		{
			get { return device; }
			set { device = value; }
		}

		/// <summary>
		/// Remote unit id is held to 0..7 here and in Compile.
		/// </summary>
		[SRDisplayNameAttribute("RemoteUnitId"), SRDescriptionAttribute("_UltiRemoteUnitId"), VisualHint.SmartPropertyGrid.SortedProperty(5), SRCategoryAttribute("UltiAction"), VisualHint.SmartPropertyGrid.PropertyFeel("editupdown"), VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), new object[] { (byte)0, (byte)7 }), DynamicPropertyFilter("UltiAction", "SetRemoteUnitId")]
		public byte RemoteUnitId
		{
			get { return remoteUnitId; }
			set { remoteUnitId = value; }
		}

		public override string GetDescriptionId()
		{
			return "Ulti";
		}

		/// <summary>
		/// Builds an action from parameters that are already split: the operation name comes first
		/// and is matched to the enum without regard to case, then the UCM number, then the one
		/// value the operation needs. Any failure throws an Exception that carries the whole source
		/// line.
		/// </summary>
		public static new ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			int count;
			ActionUlti action = new ActionUlti();

			try
			{
				action.operation = (UltiOperationType)Enum.Parse(typeof(UltiOperationType), parameters[0], true);
			}
			catch
			{
				// A name outside the enum makes Enum.Parse throw; the catch swaps that for a
				// message naming the line.
				throw new Exception(string.Format("Invalid Ulti action: {0}", line));
			}
			// AllOff, DeleteScene, DimDown and DimUp take only the operation and UCM; every other
			// operation also takes a value, so it needs three parameters.
			if (action.operation == UltiOperationType.AllOff || action.operation == UltiOperationType.DeleteScene ||
				action.operation == UltiOperationType.DimDown || action.operation == UltiOperationType.DimUp)
				count = 2;
			else
				count = 3;
			if (parameters.Length != count)
				throw new Exception(string.Format("Invalid syntax: {0}", line));
			// Ucm number
			if (!int.TryParse(parameters[1], out count) || count < 1 || count > 8)
				throw new Exception(string.Format("Invalid UCM number: {0}", line));
			// count is reused here: after the length check it holds the parsed UCM, already shown
			// to be 1..8.
			action.ucmNumber = (byte)count;
			// Operations that take no value fall through this switch and leave scene, device and
			// remoteUnitId at zero.
			switch (action.operation)
			{
				case UltiOperationType.GoToScene:
					// A negative value would wrap when it is cast to byte.
					// Both bounds are tested.
					if (!int.TryParse(parameters[2], out count) || count < 0 || count > 4)
						throw new Exception(string.Format("Invalid scene: {0}", line));
					action.scene = (byte)count;
					break;

				case UltiOperationType.ProgramDevice:
					// Device numbers are held to 0..4, matching the grid validator.
					if (!int.TryParse(parameters[2], out count) || count < 0 || count > 4)
						throw new Exception(string.Format("Invalid device: {0}", line));
					action.device = (byte)count;
					break;

				case UltiOperationType.ProgramScene:
					if (!int.TryParse(parameters[2], out count) || count < 0 || count > 4)
						throw new Exception(string.Format("Invalid scene: {0}", line));
					action.scene = (byte)count;
					break;

				case UltiOperationType.SetRemoteUnitId:
					if (!int.TryParse(parameters[2], out count) || count < 0 || count > 7)
						throw new Exception(string.Format("Invalid remote unit Id: {0}", line));
					action.remoteUnitId = (byte)count;
					break;

				case UltiOperationType.ToggleDevice:
					// Device
					if (!int.TryParse(parameters[2], out count) || count < 0 || count > 4)
						throw new Exception(string.Format("Invalid device: {0}", line));
					action.device = (byte)count;
					break;
			}
			return action;
		}

		/// <summary>
		/// Lays out the action code, then the UCM number plus 0x10, then a '/07' marker used only
		/// by SetRemoteUnitId, and then the operation value as two uppercase hex ASCII characters.
		/// For example, GoToScene on UCM 2 with scene 3 gives 0xC5, 0x12, then value 3 + 16 = 19,
		/// written as '1','3'.
		/// </summary>
		public override byte[] Encode()
		{
			List<byte> bytes = new List<byte>();

			bytes.Add(ActionCode);
			// UCM 1..8 becomes 0x11..0x18; Decode subtracts 0x10 to get it back.
			bytes.Add((byte)(ucmNumber + 0x10));

			int value = 0;
			// Scenes and devices take bands starting at 0, 8, 16 and 24, so the value alone tells
			// the operation. The fixed codes 0x21, 0x30, 0x31 and 0x51 lie outside every band, and
			// Decode relies on these same bands.
			switch (operation)
			{
				case UltiOperationType.ProgramScene:
					value = scene;
					break;

				case UltiOperationType.ProgramDevice:
					value = device + 8;
					break;

				case UltiOperationType.GoToScene:
					value = scene + 16;
					break;

				case UltiOperationType.ToggleDevice:
					value = device + 24;
					break;

				case UltiOperationType.AllOff:
					value = 0x21;
					break;

				case UltiOperationType.DimUp:
					value = 0x30;
					break;

				case UltiOperationType.DimDown:
					value = 0x31;
					break;

				case UltiOperationType.DeleteScene:
					value = 0x51;
					break;

				case UltiOperationType.SetRemoteUnitId:
					value = remoteUnitId;
					break;
			}
			// A remote unit id of 0..7 would overlap the ProgramScene band, so the '/07' prefix is
			// what lets Decode tell the two apart.
			if (operation == UltiOperationType.SetRemoteUnitId)
			{
				bytes.Add((byte)'/');
				bytes.Add((byte)'0');
				bytes.Add((byte)'7');
			}
			// X2 always gives two digits, so 5 becomes '05'; Decode reads exactly two characters.
			string data = string.Format("{0:X2}", value);
			foreach (char ch in data)
			{
				bytes.Add((byte)ch);
			}
			// The finished list goes through ActionUtil.ReplaceFFAndTerminate before it is turned
			// into the returned array.
			ActionUtil.ReplaceFFAndTerminate(bytes);
			return bytes.ToArray();
		}

		/// <summary>
		/// Writes the operation, the UCM number and, for operations that carry one, the scene,
		/// device or remote unit id, in the order Compile reads them, followed by
		/// DescriptionSuffix.
		/// </summary>
		public override string ToSource()
		{
			StringBuilder action = new StringBuilder();

			action.Append("Ulti ");
			action.Append(operation.ToString());
			action.Append(" ");
			action.Append(ucmNumber.ToString());
			switch (operation)
			{
				case UltiOperationType.GoToScene:
				case UltiOperationType.ProgramScene:
					action.Append(" ");
					action.Append(scene.ToString());
					break;

				case UltiOperationType.ProgramDevice:
				case UltiOperationType.ToggleDevice:
					action.Append(" ");
					action.Append(device.ToString());
					break;

				case UltiOperationType.SetRemoteUnitId:
					action.Append(" ");
					action.Append(remoteUnitId.ToString());
					break;
			}
			action.Append(DescriptionSuffix);
			return action.ToString();
		}

		/// <summary>
		/// Reads one Ulti command starting at index from the bytes ActionUtil.Unescape returns.
		/// Byte 1 holds the UCM plus 0x10, and the rest is either '/07' followed by two hex digits
		/// or two hex digits alone. The UCM must exist in the configuration with type Ulti. The
		/// caller's index moves to nextIndex only after the whole command is read, so a throw
		/// leaves it where it was.
		/// </summary>
		public static new ResponseAction Decode(byte[] actionCodes, ref int index, Configuration configuration)
		{
			int nextIndex = index;
			byte[] data = ActionUtil.Unescape(actionCodes, index, ref nextIndex);
			ActionUlti action = new ActionUlti();

			// validate UltiConfig UCM
			int ucm = data[1] - 0x10;
			if (ucm < 1 || ucm > 8)
				throw new Exception(string.Format("Invalid UCM value: {0}", data[1]));
			UCM ultiConfig = ConfigListItem.GetUcm(configuration.UCMs, ucm);
			if (ultiConfig == null || ultiConfig.Type != UCM.UcmType.Ulti)
				throw new Exception(string.Format("Not an Ulti UCM: {0}", ucm));
			action.ucmNumber = (byte)ucm;
			StringBuilder sb = new StringBuilder();
			// The '/' marks SetRemoteUnitId; the next two bytes must be '0' and '7', and the two
			// after those are the id in hex.
			if (data[2] == '/')
			{
				if (data[3] != '0' || data[4] != '7')
					throw new Exception("Invalid Ulti command");
				action.operation = UltiOperationType.SetRemoteUnitId;
				sb.Append((char)data[5]);
				sb.Append((char)data[6]);
				action.remoteUnitId = (byte)int.Parse(sb.ToString(), System.Globalization.NumberStyles.HexNumber);
			}
			else
			{
				sb.Append((char)data[2]);
				sb.Append((char)data[3]);
				byte value = (byte)int.Parse(sb.ToString(), System.Globalization.NumberStyles.HexNumber);
				// These ranges undo Encode's bands. For example, hex '0A' is 10, which falls in
				// the ProgramDevice band and gives device 10 - 8 = 2; '13' is 19, which gives
				// GoToScene with scene 3.
				if (value <= 4)
				{
					action.operation = UltiOperationType.ProgramScene;
					action.scene = value;
				}
				else if (value <= 12)
				{
					action.operation = UltiOperationType.ProgramDevice;
					action.device = (byte)(value - 8);
				}
				else if (value <= 20)
				{
					action.operation = UltiOperationType.GoToScene;
					action.scene = (byte)(value - 16);
				}
				else if (value <= 28)
				{
					action.operation = UltiOperationType.ToggleDevice;
					action.device = (byte)(value - 24);
				}
				else if (value == 33)
				{
					action.operation = UltiOperationType.AllOff;
				}
				else if (value == 48)
				{
					action.operation = UltiOperationType.DimUp;
				}
				else if (value == 49)
				{
					action.operation = UltiOperationType.DimDown;
				}
				else if (value == 81)
				{
					action.operation = UltiOperationType.DeleteScene;
				}
			}
			index = nextIndex;
			return action;
		}
	}
}
