/*
 * Tests that a Comfort configuration keeps its content through three round trips: encoding to the
 * panel image and decoding that image in a fresh Configuration, XML save and load, and the
 * response undo manager. The helpers build a configuration with fixed system settings and compile
 * response source into actions, failing the test at once on any compile error. They also decode an
 * encoded image into a new configuration. On the decode side the tests set Image and call
 * Initialize before Decode, and they change anything Decode depends on after Initialize but before
 * Decode.
 */
using System.Collections.Generic;
using System.IO;
using Comfort;
using Xunit;

namespace Comfort.Tests
{
	public class ModelTests
	{
		internal static SystemSettings Settings()
		{
			SystemSettings settings = new SystemSettings();
			settings.Company = "OpenHome";
			settings.SoftwareProductName = "PanelTouch";
			return settings;
		}

		internal static Configuration NewConfiguration(int fileSystem)
		{
			// The second argument is 0 for file system 18 and 1 for any other, so
			// NewConfiguration(34) passes 1.
			Configuration configuration = new Configuration(fileSystem, fileSystem == 18 ? 0 : 1, true, "WizComfort");
			configuration.Initialize(Settings(), false);
			return configuration;
		}

		internal static Response AddResponse(Configuration configuration, string name, params string[] source)
		{
			// The number is one more than the current count, so the first response added to a
			// configuration gets number 1.
			Response response = new Response(configuration, configuration.Responses.Count + 1, name);
			List<string> errors = new List<string>();
			response.Actions = Response.Compile(source, configuration, errors);
			// Any compile error fails the test here, so later assertions only ever see source that
			// compiled.
			Assert.Empty(errors);
			// The source is stored exactly as given, so the round-trip tests can compare decoded
			// source against these same lines.
			response.ActionSource = source;
			configuration.Responses.Add(response);
			return response;
		}

		// The configuration that a panel of the same file system holding the encoded image decodes to.
		internal static Configuration Decode(Configuration configuration)
		{
			// The file system and DspType are taken from the encoded configuration, so the image
			// is read with the same layout it was written with.
			Configuration decoded = new Configuration(configuration.FileSystem, configuration.DspType, true, "WizComfort");
			decoded.Image = configuration.Image;
			decoded.Initialize(Settings(), false);
			decoded.Decode(null);
			return decoded;
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ResponseSurvivesEncodeAndDecode(bool branches)
		{
			Configuration configuration = NewConfiguration(18);
			// The same branch setting is applied on both sides before Decode, because the test
			// expects identical source back in either mode.
			configuration.Modules.UseBranchActions = branches;
			string name = configuration.Outputs[1].Name;
			string[] source = {
				"If Counter " + configuration.Counters[0].Name + " >= 3 Then",
				"Output " + name + " On",
				"Else",
				"Output " + name + " Off",
				"MessageTag Reminder 2",
				"Authorise None",
				"Add Immediate 255",
				"End If" };
			AddResponse(configuration, "Lights", source);
			configuration.Encode();

			Configuration decoded = new Configuration(18, 0, true, "WizComfort");
			decoded.Image = configuration.Image;
			decoded.Initialize(Settings(), false);
			decoded.Modules.UseBranchActions = branches;
			decoded.Decode(null);
			Assert.Equal(source, decoded.Responses[0].ActionSource);
		}

		[Theory]
		[InlineData(UCM.UcmType.Lutron, "Lutron ZoneRaise 1 2 3 5", "Output Output02 On")]
		[InlineData(UCM.UcmType.Lutron, "Lutron PresetScene 1 2 12 90 FF * 10")]
		[InlineData(UCM.UcmType.Velbus, "Velbus SetTemp 1 VMB1TS 5 0 -10")]
		[InlineData(UCM.UcmType.Velbus, "Velbus SwitchRelayOn 1 VMB4RY 5 6")]
		[InlineData(UCM.UcmType.HDL, "Hdl ReadStatus 1 2 3")]
		[InlineData(UCM.UcmType.CBus, "Cbus On 1 10", "Cbus On 1 11", "Cbus On 1 12", "Cbus On 1 13", "Cbus On 1 14", "Cbus On 1 15", "Cbus On 1 16", "Output Output02 On")]
		public void ModuleActionSurvivesEncodeAndDecode(UCM.UcmType type, params string[] source)
		{
			Configuration configuration = NewConfiguration(18);
			// The CBus case needs the UcmCbus subclass; every other type uses a plain UCM.
			UCM ucm = type == UCM.UcmType.CBus ? new UcmCbus() : new UCM();
			ucm.Number = 1;
			ucm.Type = type;
			configuration.UCMs = new UCM[] { ucm };
			Response response = AddResponse(configuration, "Scene", source);
			configuration.Encode();

			Configuration decoded = new Configuration(18, 0, true, "WizComfort");
			decoded.Image = configuration.Image;
			decoded.Initialize(Settings(), false);
			decoded.UCMs = configuration.UCMs;	// UCM types are not in the image
			decoded.Decode(null);
			Assert.Equal(source, decoded.Responses[0].ActionSource);
			// Re-encoding the decoded responses must produce the original action codes, so
			// decoding loses nothing the encoder needs.
			Response.EncodeResponses(decoded);
			Assert.Equal(response.ActionCodes, decoded.Responses[0].ActionCodes);
		}

		[Fact]
		public void DescriptionWithABraceSurvivesToSource()
		{
			Configuration configuration = NewConfiguration(18);
			string[] source = { "Action 200 ! {x}", "Output Output02 On ! {x}" };
			// Descriptions after "!" that contain braces must come back from ToSource unchanged.
			Assert.Equal(source, Response.ToSource(AddResponse(configuration, "Notes", source).Actions, configuration));
		}

		// A panel's image may hold blank slots and bytes left after a name's 255 terminator.
		[Fact]
		public void PanelImageWithBlankSlotsAndOldNameBytesDecodes()
		{
			Configuration configuration = NewConfiguration(18);
			configuration.Encode();
			IoMap map = configuration.IoMap;
			// Three zero bytes at the start of the CMS format table form a blank slot; the first
			// format must then decode as Pulse.
			System.Array.Clear(configuration.Image, map.GetValue("cmsformtab"), 3);
			foreach (int name in new[] { map.GetValue("zonetexttab"), map.GetValue("alarmtexttab") })
				new byte[] { (byte)'A', (byte)'B', 255, (byte)'X', (byte)'Y' }.CopyTo(configuration.Image, name);

			Configuration decoded = Decode(configuration);
			Assert.Equal("AB", decoded.Zones[0].Name);
			Assert.Equal("AB", decoded.AlarmTypes[0].Name);
			Assert.Equal(CMSFormat.CmsDataType.Pulse, decoded.CMSFormats[0].DataType);
		}

		[Fact]
		public void ExitIfDecodesToSourceThatEncodesAlike()
		{
			Configuration configuration = NewConfiguration(18);
			Response response = AddResponse(configuration, "Night", "If Input Zone04 = 0 Then", "Output Output02 On", "End If");
			configuration.Encode();

			Configuration again = NewConfiguration(18);
			// The decoded source may differ in text from what was written, so it is recompiled in
			// a fresh configuration and the action codes are compared instead.
			Response decoded = AddResponse(again, "Night", Decode(configuration).Responses[0].ActionSource);
			Response.EncodeResponses(again);
			Assert.Equal(response.ActionCodes, decoded.ActionCodes);
		}

		[Fact]
		public void UnknownKeywordIsASyntaxError()
		{
			List<string> errors = new List<string>();
			Response.Compile(new[] { "Outptu Output02 On" }, NewConfiguration(18), errors);
			// Assert.Single returns the lone error, so there must be exactly one, and it quotes
			// the whole line.
			Assert.Equal("Invalid syntax: Outptu Output02 On", Assert.Single(errors));
		}

		[Fact]
		public void ConfigurationSurvivesXmlSaveAndLoad()
		{
			// File system 34 is used here, while the other tests use 18.
			Configuration configuration = NewConfiguration(34);
			configuration.Zones[0].Name = "FrontDoor";
			configuration.UCMs = new UCM[] { new UcmUniversal() };
			AddResponse(configuration, "Chime", "Output " + configuration.Outputs[1].Name + " On");
			string file = Path.GetTempFileName();
			Util.XmlSerialize(configuration, file);

			Configuration loaded = Util.XmlDeserialize<Configuration>(file);
			File.Delete(file);
			// A deserialized configuration still needs Initialize before use, just as a newly
			// constructed one does.
			loaded.Initialize(Settings(), false);
			Assert.Equal("FrontDoor", loaded.Zones[0].Name);
			// The UCM subclass must survive serialization, not only the base UCM fields.
			Assert.IsType<UcmUniversal>(loaded.UCMs[0]);
			Assert.Equal(configuration.Responses[0].ActionSource, loaded.Responses[0].ActionSource);
		}

		[Fact]
		public void UndoAndRedoOfAResponseEdit()
		{
			Configuration configuration = NewConfiguration(18);
			Response response = AddResponse(configuration, "Lights", "Output " + configuration.Outputs[1].Name + " On");
			response.Unpack();
			ResponseUndoManager undoManager = new ResponseUndoManager();
			// Checkpoints are taken before the removal, after it, and again with no change in
			// between.
			undoManager.CheckPoint(response);
			response.UnpackedActions.RemoveAt(0);
			undoManager.CheckPoint(response);
			undoManager.CheckPoint(response);

			// One Undo must restore the single action and leave nothing more to undo, so the
			// checkpoint taken with no change cannot count as a separate step.
			Response undone = undoManager.Undo();
			Assert.Single(undone.UnpackedActions);
			Assert.False(undoManager.CanUndo());
			Assert.Empty(undoManager.Redo().UnpackedActions);
			Assert.False(undoManager.CanRedo());
		}
	}
}
