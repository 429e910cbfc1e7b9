/*
 * Opens FormPropertyEditor dialogs from FormTouch1 handlers and answers them through OnDialog,
 * reading and setting rows through Row. One test edits the logged-in user's own record and checks
 * that the permission rows are read-only. The other points the settings at another configuration
 * file and checks that it is saved and loaded.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Comfort;
using GlacialComponents.Controls;
using VisualHint.SmartPropertyGrid;
using Xunit;
using static WizComfort.Tests.StartTests;

namespace WizComfort.Tests
{
	public class SettingsTests
	{
		/// <summary>
		/// Walks from FirstProperty until the name matches. The name must be present, since past
		/// the last row Property is null and reading its Name throws.
		/// </summary>
		static Property Row(FormPropertyEditor editor, string name)
		{
			PropertyEnumerator row = editor.PropertyGrid1.FirstProperty;
			while (row.Property.Name != name)
				row = row.MoveNext();
			return row.Property;
		}

		[Fact]
		public void AUserChangesHisCodeInThePropertyEditorButNotHisPermissions()
		{
			using (FormTouch1 form = Start(MakeConfiguration()))
			{
				// Creates the panel object so that LoggedinUserNo can be set to the user being
				// edited.
				Call(form, "CreatePanel", true);
				form.Panel.LoggedinUserNo = 2;
				GlacialList users = Get<GlacialList>(form, "listViewUsers");
				// Row 1 holds user 2's record, the logged-in user's own, which Authorisations[1]
				// stores.
				users.Items[1].Selected = true;
				bool permissionsReadOnly = false;
				OnDialog(dialog =>
				{
					FormPropertyEditor editor = (FormPropertyEditor)dialog;
					permissionsReadOnly = Row(editor, "LocalArm").Value.ReadOnly;
					Row(editor, "PlainSignInCode").Value.SetValue("4321");
					editor.DialogResult = DialogResult.OK;
				});
				Call(form, "EditUser", null, EventArgs.Empty);
				Assert.Equal("4321", form.Configuration.Authorisations[1].PlainSignInCode);
				// The code shows masked, one dot per digit.
				Assert.Equal("●●●●", users.Items[1].SubItems[2].Text);
				Assert.True(permissionsReadOnly);
			}
		}

		[Fact]
		public void ANewConfigurationFileSetOnTheSettingsPageIsSavedAndOpened()
		{
			string start = MakeConfiguration();
			string other = Path.GetFullPath("other.cclx");
			Configuration configuration = Util.XmlDeserialize<Configuration>(start);
			configuration.SetParent();
			configuration.Zones[0].Name = "Porch";
			// The other file differs from start only in the first zone's name, so Porch shows
			// which file was loaded.
			Util.XmlSerialize(configuration, other);
			using (FormTouch1 form = Start(start))
			{
				OnDialog(dialog =>
				{
					Row((FormPropertyEditor)dialog, "CclxFile").Value.SetValue(other);
					dialog.DialogResult = DialogResult.OK;
				});
				Call(form, "bitmapButtonEditSettings_Click", null, EventArgs.Empty);
				Assert.Equal("Porch", form.Configuration.Zones[0].Name);
				Assert.Equal(other, new WizSettings().CclxFile);
			}
		}
	}
}
