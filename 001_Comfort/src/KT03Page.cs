using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace Comfort
{
	/// <summary>
	/// A screen page of a KT03 keypad
	/// </summary>
	[Serializable]
	public class KT03Page
	{
		private string name = "";
		private GraphicsList graphicsList = new GraphicsList();
		[NonSerialized]
		private KT03 parentKT03;
		[NonSerialized]
		private DrawArea screen;

		[XmlAttribute, SRCategory("KT03PageProperties"), SRDisplayName("PageName"), SRDescription("_KT03PageName")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[Browsable(false)]
		public GraphicsList GraphicsList
		{
			get { return graphicsList; }
			set { graphicsList = value; Screen.GraphicsList = value; }
		}

		[XmlIgnore, Browsable(false)]
		public KT03 ParentKT03
		{
			get { return parentKT03; }
			set
			{
				parentKT03 = value;
				Screen.Configuration = value.Parent;
				Screen.ScaleScreen = value.ScaleScreen;
				Screen.Size = new Size(value.ScreenSize.Width * value.ScaleScreen, value.ScreenSize.Height * value.ScaleScreen);
			}
		}

		/// <summary>
		/// The canvas the objects of the page are drawn on
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public DrawArea Screen
		{
			get
			{
				if (screen == null)
					screen = new DrawArea(graphicsList);
				return screen;
			}
		}

		public override string ToString()
		{
			return name;
		}

		private static int ReadAddress(KT03 kt03, int address)
		{
			return kt03.Image[address] + (kt03.Image[address + 1] << 8) + (kt03.Image[address + 2] << 16);
		}

		private static void WriteAddress(KT03 kt03, int address, int value)
		{
			kt03.Image[address] = (byte)value;
			kt03.Image[address + 1] = (byte)(value >> 8);
			kt03.Image[address + 2] = (byte)(value >> 16);
		}

		/// <summary>
		/// Writes the pages from address on and moves address past them. A page is a 2-byte object
		/// count and a 3-byte address per object, back object first, followed by the object
		/// records. After the pages come a 3-byte address per page and the 2-byte page count, so
		/// the page count ends the data.
		/// </summary>
		public static void Encode(KT03 kt03, ref int address, List<IoMapRange> rangeList)
		{
			int start = address;
			List<int> pageAddresses = new List<int>();
			foreach (KT03Page page in kt03.Pages)
			{
				DrawArea screen = page.Screen;
				int scale = screen.ScaleScreen;
				Size size = screen.Size;
				screen.ScaleScreen = 1;
				screen.Size = kt03.ScreenSize;
				screen.Encoding = true;

				GraphicsList list = page.GraphicsList;
				int pageAddress = address;
				pageAddresses.Add(pageAddress);
				kt03.Image[pageAddress] = (byte)list.Count;
				kt03.Image[pageAddress + 1] = (byte)(list.Count >> 8);
				address += 2 + 3 * list.Count;
				for (int i = list.Count - 1, j = 0; i >= 0; i--, j++)
				{
					WriteAddress(kt03, pageAddress + 2 + 3 * j, address);
					list[i].Parent = screen;
					list[i].Encode(kt03, ref address);
				}

				screen.Encoding = false;
				screen.Size = size;
				screen.ScaleScreen = scale;
			}
			foreach (int pageAddress in pageAddresses)
			{
				WriteAddress(kt03, address, pageAddress);
				address += 3;
			}
			kt03.Image[address++] = (byte)pageAddresses.Count;
			kt03.Image[address++] = (byte)(pageAddresses.Count >> 8);
			rangeList.Add(new IoMapRange(start, address - start));
		}

		/// <summary>
		/// Reads the pages back; the page count is found at the end of the data (TotalDataBytes).
		/// </summary>
		public static void Decode(KT03 kt03)
		{
			int end = ReadAddress(kt03, kt03.Parent.modulesIoMap.GetValue(typeof(KT03), "TotalDataBytes"));
			int count = kt03.Image[end - 2] + (kt03.Image[end - 1] << 8);
			int table = end - 2 - 3 * count;
			kt03.Pages.Clear();
			for (int p = 0; p < count; p++)
			{
				KT03Page page = new KT03Page();
				page.name = string.Format("Page{0}", p + 1);
				page.ParentKT03 = kt03;
				int pageAddress = ReadAddress(kt03, table + 3 * p);
				int objects = kt03.Image[pageAddress] + (kt03.Image[pageAddress + 1] << 8);
				for (int i = 0; i < objects; i++)
				{
					DrawObject drawObject = DecodeObject(kt03, ReadAddress(kt03, pageAddress + 2 + 3 * i));
					if (drawObject == null)
						continue;
					drawObject.Parent = page.Screen;
					page.GraphicsList.Add(drawObject);
				}
				kt03.Pages.Add(page);
			}
		}

		private static DrawObject DecodeObject(KT03 kt03, int address)
		{
			switch (kt03.Image[address])
			{
				case (int)KT03.TextKind.Text:
					// A text record whose bitmap pointer is TextKind.Bitmap was written by DrawText.
					if (kt03.Image[address + 17] == (byte)KT03.TextKind.Bitmap)
						return DrawText.Decode(kt03, address);
					return DrawTextObject.Decode(kt03, address);
				case 2: return DrawImage.Decode(kt03, address);
				case 3: return DrawButton.Decode(kt03, address);
				case 4: return DrawSlider.Decode(kt03, address);
				case 5: return DrawValue.Decode(kt03, address);
				case 6: return DrawClock.Decode(kt03, address);
				case 7: return DrawMessages.Decode(kt03, address);
				case 8: return DrawSecurityMode.Decode(kt03, address);
				case (int)KT03.TextKind.Security: return DrawAlarmState.Decode(kt03, address);
				case 10: return DrawZoneState.Decode(kt03, address);
			}
			return null;
		}
	}
}
