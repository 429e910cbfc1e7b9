/*
 * Tests the KT03 keypad model: encoding pages into the keypad image and decoding them back, saving
 * and loading as XML, the designer's drawing tools with undo and redo, and simulation mode. Each
 * test starts from ModelTests.NewConfiguration(18) and adds one keypad with two pages through
 * AddKT03. It then places draw objects with Add, usually taken from Sample. Private behaviour is
 * driven by reflection: Mouse calls Control's mouse handlers on a DrawArea, and Tick runs the
 * area's status timer handler at once. Settings and Dark turn an object's state or image into
 * values that the assertions can compare.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Comfort;
using Xunit;

namespace Comfort.Tests
{
	public class KT03Tests
	{
		/// <summary>
		/// Replaces configuration.Keypads with this single keypad, so it is the only keypad that
		/// Encode, Decode and XML saving see. Each page gets its ParentKT03 before it is added.
		/// </summary>
		internal static KT03 AddKT03(Configuration configuration)
		{
			KT03 kt03 = new KT03(configuration) { Number = 1, Name = "Keypad01" };
			foreach (string name in new[] { "Page1", "Page2" })
			{
				KT03Page page = new KT03Page { Name = name };
				page.ParentKT03 = kt03;
				kt03.Pages.Add(page);
			}
			configuration.Keypads = new Keypad[] { kt03 };
			return kt03;
		}

		/// <summary>
		/// Parent is set to the page's DrawArea before the object is listed; the XML test later
		/// checks that Initialize restores this same link.
		/// </summary>
		internal static DrawObject Add(KT03Page page, DrawObject drawObject)
		{
			drawObject.Parent = page.Screen;
			page.GraphicsList.Add(drawObject);
			return drawObject;
		}

		/// <summary>
		/// The handlers are protected members of Control, so they are found by name on Control;
		/// Invoke still dispatches to DrawArea's override. Each call is a single left-button click
		/// at (x, y).
		/// </summary>
		private static void Mouse(DrawArea area, string name, int x, int y)
		{
			MethodInfo method = typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
			method.Invoke(area, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}

		/// <summary>
		/// Each kind sets values other than the defaults, so Settings notices any field that
		/// encoding loses. Any kind not listed, such as "text", gives a DrawTextObject at (200,
		/// 10). The slider, value and zone-state objects index Counters[2], Counters[3], Zones[2]
		/// and Zones[4] of the configuration.
		/// </summary>
		private static DrawObject Sample(string kind, Configuration c)
		{
			switch (kind)
			{
				// Placed on whole bytes of the keypad image, so its decoded images need no crop, which Mono does not do right for 1 bpp images.
				case "button": return new DrawButton(16, 32, 64, 40) { SystemAction = KT03.SystemActionType.ScreenOn, ComfortAction = DrawButton.ButtonActionType.Key, Key = KT03.KeypadKey.KeyHash, PageJump = "Page2", TextStatusIndication = true, ActiveText = { Text = "ON" } };
				case "clock": return new DrawClock(8, 8, 120, 30) { SystemAction = KT03.SystemActionType.ScreenOn, Show = DrawClock.ClockShow.DateAndTime, ShowSeconds = true, TextSize = 2 };
				case "slider": return new DrawSlider(10, 20, 40, 200) { SystemAction = KT03.SystemActionType.ScreenOn, SliderOrientation = Orientation.Vertical, MinimumValue = 10, MaximumValue = 90, ComfortAction = DrawSlider.SliderActionType.SetCounter, SetCounterName = c.Counters[3].Name };
				case "value": return new DrawValue(50, 60, 70, 24) { SystemAction = KT03.SystemActionType.ScreenOn, StatusType = DrawValue.ValueStatus.Counter, StatusName = c.Counters[2].Name };
				case "zone state": return new DrawZoneState(40, 40, 90, 30) { SystemAction = KT03.SystemActionType.ScreenOn, ZoneName = c.Zones[2].Name, ComfortAction = DrawZoneState.ZoneStateActionType.BypassZone, BypassZoneName = c.Zones[4].Name };
				case "alarm state": return new DrawAlarmState(16, 150, 100, 40) { SystemAction = KT03.SystemActionType.ScreenOn, PageJump = "Page2" };
				case "security mode": return new DrawSecurityMode(130, 150, 100, 40) { SystemAction = KT03.SystemActionType.ScreenOn, ComfortAction = DrawSecurityMode.SecurityModeActionType.Key, Key = KT03.KeypadKey.KeyAwaySoft };
				case "messages": return new DrawMessages(0, 200, 320, 30) { StatusType = DrawMessages.MessagesStatus.ExternalMessage, ExternalMessageNumber = 3 };
				case "image": return new DrawImage(64, 16, null) { ImageObject = new ImageObject { Image = new Bitmap(24, 16) }, Rectangle = new Rectangle(64, 16, 24, 16) };
				case "drawn text": return new DrawText { Rectangle = new Rectangle(30, 40, 50, 20) };
				default: return new DrawTextObject(200, 10);
			}
		}

		/// <summary>
		/// Counts the pixels whose brightness is below 0.5. The cast throws if the image is not a
		/// Bitmap.
		/// </summary>
		private static int Dark(Image image)
		{
			Bitmap bitmap = (Bitmap)image;
			int dark = 0;
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
					if (bitmap.GetPixel(x, y).GetBrightness() < 0.5)
						dark++;
			return dark;
		}

		/// <summary>
		/// Runs the private timer handler with a null sender, so simulated status is applied at
		/// once instead of waiting for the timer.
		/// </summary>
		private static void Tick(DrawArea area)
		{
			typeof(DrawArea).GetMethod("statusTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(area, new object[] { null, System.EventArgs.Empty });
		}

		/// <summary>
		/// Builds one string from the type name, SystemAction (empty for types without that
		/// property) and the fields that type keeps. For DrawImage it records only whether an image
		/// exists, not its pixels.
		/// </summary>
		private static string Settings(DrawObject o)
		{
			string s = o.GetType().Name + " " + o.GetType().GetProperty("SystemAction")?.GetValue(o) + " ";
			if (o is DrawButton b) return s + b.ComfortAction + b.Key + b.PageJump;
			if (o is DrawClock k) return s + k.Show + k.ShowSeconds + k.TextSize;
			if (o is DrawSlider l) return s + l.ComfortAction + l.SetCounterName + l.SliderOrientation + l.MinimumValue + l.MaximumValue;
			if (o is DrawValue v) return s + v.StatusType + v.StatusName;
			if (o is DrawZoneState z) return s + z.ZoneName + z.ComfortAction + z.BypassZoneName;
			if (o is DrawAlarmState a) return s + a.PageJump;
			if (o is DrawSecurityMode m) return s + m.ComfortAction + m.Key;
			if (o is DrawMessages g) return s + g.StatusType + g.ExternalMessageNumber;
			if (o is DrawImage i) return s + (i.ImageObject.Image != null);
			return s;
		}

		[Theory]
		[InlineData("button")]
		[InlineData("button", KT03.OrientationType.Portrait)]
		[InlineData("clock")]
		[InlineData("slider")]
		[InlineData("value")]
		[InlineData("zone state")]
		[InlineData("alarm state")]
		[InlineData("security mode")]
		[InlineData("messages")]
		[InlineData("image")]
		[InlineData("text")]
		[InlineData("drawn text")]
		public void PageObjectSurvivesEncodeAndDecode(string kind, KT03.OrientationType orientation = KT03.OrientationType.Landscape)
		{
			// The object goes on the second page and HomePage is not the first page, so the
			// decoded page order and home page are actually tested.
			Configuration configuration = ModelTests.NewConfiguration(18);
			KT03 kt03 = AddKT03(configuration);
			kt03.Orientation = orientation;
			DrawObject drawObject = Add(kt03.Pages[1], Sample(kind, configuration));
			kt03.HomePage = "Page2";
			kt03.Schedules[1].ScheduleTime = "13:45";
			kt03.Encode(new List<IoMapRange>());

			// A fresh keypad is given only the encoded image, so every checked value must come
			// from the bytes.
			KT03 decoded = new KT03(configuration) { Image = kt03.Image };
			decoded.Decode();
			Assert.Equal(orientation, decoded.Orientation);
			Assert.Equal(2, decoded.Pages.Count);
			Assert.Equal("Page2", decoded.HomePage);
			Assert.Equal("13:45", decoded.Schedules[1].ScheduleTime);
			// The hour of 13:45 is expected as the byte 0x13, with the digits 1 and 3 written as
			// hex digits.
			Assert.Equal(0x13, kt03.Image[configuration.modulesIoMap.GetValue(typeof(KT03), "SchedulesTable") + 16 + 4]);
			DrawObject back = Assert.Single(decoded.Pages[1].GraphicsList.DrawObjects);
			Assert.Equal(Settings(drawObject), Settings(back));
			Assert.Equal(drawObject.EnclosingRectangle, back.EnclosingRectangle);
			if (back is DrawButton button)
				Assert.True(Dark(button.ActiveImage.Image) > Dark(button.InactiveImage.Image));
		}

		[Fact]
		public void KeypadWithChineseTextsAnImageNotFoundAndNoTroubleNameEncodes()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			KT03 kt03 = AddKT03(configuration);
			kt03.CharacterSet = KT03.CharacterSets.Chinese;
			Add(kt03.Pages[0], new DrawImage(64, 16, "missing.bmp"));
			Add(kt03.Pages[0], new DrawButton(20, 30, 60, 40) { StatusType = DrawButton.ButtonStatus.TroubleCondition });
			kt03.Encode(new List<IoMapRange>());

			KT03 decoded = new KT03(configuration) { Image = kt03.Image };
			decoded.Decode();
			Assert.Equal(KT03.CharacterSets.Chinese, decoded.CharacterSet);
			// GraphicsList.Add puts a new object at index 0, so the button added second comes
			// first here.
			List<DrawObject> objects = decoded.Pages[0].GraphicsList.DrawObjects;
			// The image whose file cannot be found still decodes, at 40 by 20 pixels at its placed
			// location.
			Assert.Equal(new Rectangle(64, 16, 40, 20), objects[1].EnclosingRectangle);
			// A trouble-condition button given no name decodes with the name "None".
			Assert.Equal("None", ((DrawButton)objects[0]).StatusName);
		}

		[Fact]
		public void SimulationButtonFollowsItsFlagOrTrouble()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			KT03Page page = AddKT03(configuration).Pages[0];
			DrawButton flag = (DrawButton)Add(page, new DrawButton(0, 0, 50, 50) { StatusType = DrawButton.ButtonStatus.Flag, StatusName = configuration.Flags[2].Name });
			// The trouble button starts active; after a tick it is expected to be inactive.
			DrawButton trouble = (DrawButton)Add(page, new DrawButton(100, 0, 50, 50) { StatusType = DrawButton.ButtonStatus.TroubleCondition, Active = true });
			page.Screen.Simulation = true;
			// Statuses are strings, and "1" is expected to set the flag button active while "0"
			// clears it.
			configuration.Flags[2].Status = "1";
			Tick(page.Screen);
			Assert.True(flag.Active);
			Assert.False(trouble.Active);
			configuration.Flags[2].Status = "0";
			Tick(page.Screen);
			Assert.False(flag.Active);
		}

		// The pointer tool keeps the state before a change to undo it; a text edited in place must not change it.
		[Theory]
		[InlineData("text", "Text")]
		[InlineData("alarm state", "IdleText")]
		[InlineData("security mode", "OffText")]
		[InlineData("zone state", "Text")]
		public void SavedStateKeepsTheTextThatIsEditedAfterIt(string kind, string property)
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			KT03Page page = AddKT03(configuration).Pages[0];
			DrawObject drawObject = Add(page, Sample(kind, configuration));
			// The object is selected before the snapshot is taken, so the snapshot covers it.
			drawObject.Selected = true;
			CommandChangeState saved = new CommandChangeState(page.GraphicsList);
			object text = drawObject.GetType().GetProperty(property).GetValue(drawObject);
			// The text object is changed in place rather than replaced, so the test passes only if
			// the snapshot holds its own copy of the old text. NewState is then expected to report
			// the difference.
			text.GetType().GetProperty("Text").SetValue(text, "Edited");
			Assert.True(saved.NewState(page.GraphicsList));
		}

		[Fact]
		public void PagesSurviveXmlSaveAndLoadWithParents()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			KT03 kt03 = AddKT03(configuration);
			Add(kt03.Pages[0], new DrawButton(5, 6, 70, 30) { PageJump = "Page2" });
			Add(kt03.Pages[0], new DrawSlider(10, 50, 100, 30));
			kt03.Schedules[0].ScheduleDaysDisplay = KT03Schedule.Day.Tuesday | KT03Schedule.Day.Sunday;
			// The temporary file is removed as soon as it has been read back.
			string file = Path.GetTempFileName();
			Util.XmlSerialize(configuration, file);

			Configuration loaded = Util.XmlDeserialize<Configuration>(file);
			File.Delete(file);
			// After deserialising, the page's links to its configuration, keypad and parents are
			// expected to be set again by Initialize.
			loaded.Initialize(ModelTests.Settings(), false);
			KT03Page page = ((KT03)Assert.Single(loaded.Keypads)).Pages[0];
			Assert.Same(loaded, page.Screen.Configuration);
			Assert.Equal(KT03Schedule.Day.Tuesday | KT03Schedule.Day.Sunday, page.ParentKT03.Schedules[0].ScheduleDaysDisplay);
			// The slider was added last, so it comes first in the list.
			DrawSlider slider = (DrawSlider)page.GraphicsList[0];
			DrawButton button = (DrawButton)page.GraphicsList[1];
			Assert.Equal(new Rectangle(5, 6, 70, 30), button.Rectangle);
			Assert.Equal("Page2", button.PageJump);
			Assert.Same(page.Screen, button.Parent);
			// Borders must point back to their owning object after loading, as well as the objects
			// to their page.
			Assert.Same(button, button.Border.Parent);
			Assert.Same(slider, slider.Border.Parent);
		}

		[Fact]
		public void ToolAddsAndHistoryUndoesAndRedoes()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			KT03Page page = AddKT03(configuration).Pages[0];
			Add(page, new DrawClock(100, 100, 50, 20));
			DrawArea area = page.Screen;
			GraphicsList list = area.GraphicsList;
			area.ActiveTool = DrawArea.DrawToolType.Button;
			// With the button tool, dragging from (10, 10) to (60, 40) gives the rectangle (10,
			// 10, 50, 30), and the new button goes in front of the clock.
			Mouse(area, "OnMouseDown", 10, 10);
			Mouse(area, "OnMouseMove", 60, 40);
			Mouse(area, "OnMouseUp", 60, 40);
			DrawButton button = Assert.IsType<DrawButton>(list[0]);
			Assert.Equal(new Rectangle(10, 10, 50, 30), button.Rectangle);
			area.Undo();
			Assert.Equal(1, list.Count);
			area.Redo();
			Assert.Equal(2, list.Count);

			// move the button by dragging it with the pointer
			Mouse(area, "OnMouseDown", 20, 20);
			Mouse(area, "OnMouseMove", 25, 30);
			Mouse(area, "OnMouseUp", 25, 30);
			Assert.Equal(new Point(15, 20), list[0].EnclosingRectangle.Location);
			area.Undo();
			Assert.Equal(new Point(10, 10), list[0].EnclosingRectangle.Location);
			area.Redo();
			Assert.Equal(new Point(15, 20), list[0].EnclosingRectangle.Location);

			// A click without moving selects the button. MoveSelection(false) then sends it behind
			// the clock, to index 1.
			Mouse(area, "OnMouseDown", 20, 25);
			Mouse(area, "OnMouseUp", 20, 25);
			area.MoveSelection(false);
			Assert.IsType<DrawButton>(list[1]);
			area.Undo();
			Assert.IsType<DrawButton>(list[0]);
			// Deleting leaves only the clock. Undo restores the button at its moved place, and
			// Redo deletes it again.
			area.DeleteSelection();
			Assert.IsType<DrawClock>(Assert.Single(list.DrawObjects));
			area.Undo();
			Assert.Equal(new Point(15, 20), list[0].EnclosingRectangle.Location);
			area.Redo();
			Assert.Equal(1, list.Count);
		}

		[Fact]
		public void SimulationClickSendsKeyOrResponseAndJumps()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			Response response = ModelTests.AddResponse(configuration, "Chime", "Output " + configuration.Outputs[1].Name + " On");
			KT03Page page = AddKT03(configuration).Pages[0];
			Add(page, new DrawButton(0, 0, 50, 50) { ComfortAction = DrawButton.ButtonActionType.Key, Key = KT03.KeypadKey.KeyHash, PageJump = "Page2" });
			Add(page, new DrawButton(100, 0, 50, 50) { ComfortAction = DrawButton.ButtonActionType.Response, ResponseName = "Chime" });
			List<string> sent = new List<string>();
			string shown = null;
			DrawArea area = page.Screen;
			// The request callback records each request and ignores the reply argument, and
			// SwitchPage records the name of the page shown.
			area.RequestUcm = (request, reply) => sent.Add(request);
			area.SwitchPage = name => shown = name;
			area.Simulation = true;
			Mouse(area, "OnMouseDown", 10, 10);
			Mouse(area, "OnMouseUp", 10, 10);
			Mouse(area, "OnMouseDown", 110, 10);
			// The key button is expected to send "KD0C" and jump to Page2. The response button
			// sends "R!" followed by the response number as two hex digits, after only a mouse
			// down.
			Assert.Equal(new[] { "KD0C", string.Format("R!{0:X2}", response.Number) }, sent);
			Assert.Equal("Page2", shown);
		}
	}
}
