/*
 * Tests for the settings forms: General Settings, Data Update Settings and U.S. Alert Settings.
 * Clicking menuItem1 (Done) writes each choice as a registry value under the shared or plugin key.
 * Clicking menuItem2 (Cancel) writes nothing. A form opened afterwards must show the stored values
 * again. The last test sets the platform variable to SmartPhone and checks which controls are
 * hidden.
 */
using System;
using System.Windows.Forms;
using BELLATIA.UI.Controls;
using BELLATIA.UI.Forms.Settings;
using Xunit;

namespace BELLATIA.UI.Tests
{
	public class SettingsTests : ProgramTest
	{
		[Fact]
		public void GeneralSettingsDoneSavesAndCancelSavesNothing()
		{
			// The units choice is changed before Cancel is clicked, yet the units value must stay
			// absent and SettingsChanged false.
			GeneralPrefsForm cancelled = new GeneralPrefsForm();
			Field<CustomComboBox>(cancelled, "unitsCombo").SelectedIndex = 1;
			Click(cancelled, "menuItem2");
			Assert.Null(Load(RegService.SharedRegKey, RegService.units));
			Assert.False(Preferences.Instance.SettingsChanged);

			GeneralPrefsForm form = new GeneralPrefsForm();
			Field<CustomComboBox>(form, "unitsCombo").SelectedIndex = 1;
			Field<CustomComboBox>(form, "displayOptionsCombo").SelectedIndex = 1;
			Field<CustomComboBox>(form, "tempNotifStyleCombo").SelectedIndex = 1;
			Click(form, "menuItem1");
			// Each combo's choice is stored as a number. The second temperature notification style
			// stores visibility 0 plus the oem2 bubble class ID, and the show-details value stays
			// unwritten.
			Assert.Equal(1, Load(RegService.SharedRegKey, RegService.units));
			Assert.Equal(1, Load(RegService.PluginRegKey, RegService.pluginVisibility));
			Assert.Equal(0, Load(RegService.PluginRegKey, RegService.tempNotificationVisibilty));
			Assert.Equal(Preferences.oem2BubbleClassID, Load(RegService.PluginRegKey, RegService.bubbleStyle));
			Assert.Null(Load(RegService.PluginRegKey, RegService.show_details_full_app));
			Assert.True(Preferences.Instance.SettingsChanged);
		}

		[Fact]
		public void DataUpdatesStoreIntervalsAndTwelveHourTimesAsTwentyFourHour()
		{
			DataUpdatesForm form = new DataUpdatesForm();
			Field<CustomComboBox>(form, "forecastUpdateCombo").SelectedItem = "2 hours";
			Field<CustomComboBox>(form, "alertUpdateCombo").SelectedItem = "Manual";
			Field<CheckBox>(form, "establishConnectionCheckBox").Checked = false;
			Field<CheckBox>(form, "updateScheduleCheckbox").Checked = true;
			Field<CustomComboBox>(form, "startTimeCombo").Text = "3";
			Field<CustomComboBox>(form, "startTimeAMPMCombo").Text = "PM";
			Field<CustomComboBox>(form, "stopTimeCombo").Text = "12";
			Field<CustomComboBox>(form, "stopTimeAMPMCombo").Text = "AM";
			Click(form, "menuItem1");
			// Update intervals are stored in seconds: "2 hours" becomes 2 × 3600 = 7200, and
			// Manual becomes -1.
			Assert.Equal(7200, Load(RegService.PluginRegKey, RegService.forecastUpdate));
			Assert.Equal(-1, Load(RegService.PluginRegKey, RegService.alertUpdate));
			Assert.Equal(0, Load(RegService.PluginRegKey, RegService.establishConnectionProp));
			Assert.Equal(1, Load(RegService.PluginRegKey, RegService.useUpdateSchedule));
			// 12-hour times are stored as 24-hour values: 3 PM becomes 15, and 12 AM becomes 0.
			Assert.Equal(15, Load(RegService.PluginRegKey, RegService.updateSilenceStart));
			Assert.Equal(0, Load(RegService.PluginRegKey, RegService.updateSilenceStop));

			DataUpdatesForm reopened = new DataUpdatesForm();
			// Reopening turns the stored 15 and 0 back into "3 PM" and "12 AM".
			Assert.Equal("3", Field<CustomComboBox>(reopened, "startTimeCombo").Text);
			Assert.Equal("PM", Field<CustomComboBox>(reopened, "startTimeAMPMCombo").Text);
			Assert.Equal("12", Field<CustomComboBox>(reopened, "stopTimeCombo").Text);
			Assert.Equal("AM", Field<CustomComboBox>(reopened, "stopTimeAMPMCombo").Text);
			Assert.False(Field<CheckBox>(reopened, "establishConnectionCheckBox").Checked);
			Field<CheckBox>(reopened, "updateScheduleCheckbox").Checked = false;
			Field<CustomComboBox>(reopened, "startTimeCombo").Text = "9";
			Click(reopened, "menuItem1");
			// With the schedule turned off, the flag becomes 0. The start time keeps its stored 15
			// even though the box now reads 9.
			Assert.Equal(0, Load(RegService.PluginRegKey, RegService.useUpdateSchedule));
			Assert.Equal(15, Load(RegService.PluginRegKey, RegService.updateSilenceStart));
		}

		/// <summary>
		/// Finds the second-level node with the given Tag under the top-level node whose text is
		/// the folder; returns null when there is none.
		/// </summary>
		private static TreeNode Node(TreeView tree, string folder, string tag)
		{
			foreach (TreeNode folderNode in tree.Nodes)
			{
				foreach (TreeNode type in folderNode.Nodes)
				{
					if (folderNode.Text == folder && (string)type.Tag == tag)
					{
						return type;
					}
				}
			}
			return null;
		}

		[Fact]
		public void AlertTypesStoreTheUncheckedTagsAndReadThemBack()
		{
			AlertSettingsForm all = new AlertSettingsForm();
			Click(all, "menuItem1");
			// With every type checked, the stored list is just "|". Unchecked tags are stored
			// between pipes, as in "|3|30|".
			Assert.Equal("|", Load(RegService.PluginRegKey, RegService.alertTypesProp));

			AlertSettingsForm form = new AlertSettingsForm();
			TreeView tree = Field<TreeView>(form, "alertsTree");
			Assert.True(tree.Nodes[0].Checked);
			Field<CheckBox>(form, "alertVibrateCheckbox").Checked = false;
			Node(tree, "Severe", "3").Checked = false;
			Node(tree, "Flood", "30").Checked = false;
			Click(form, "menuItem1");
			Assert.Equal("|3|30|", Load(RegService.PluginRegKey, RegService.alertTypesProp));
			Assert.Equal(0, Load(RegService.PluginRegKey, RegService.alertsVibrate));
			Assert.Equal(1, Load(RegService.PluginRegKey, RegService.alertsEnabled));

			AlertSettingsForm reopened = new AlertSettingsForm();
			tree = Field<TreeView>(reopened, "alertsTree");
			// The stored tags apply under every folder. Tag 3, unchecked under Severe, shows
			// unchecked under Flood as well.
			Assert.False(Node(tree, "Flood", "3").Checked);
			Assert.False(Node(tree, "Flood", "30").Checked);
			Assert.True(Node(tree, "Flood", "31").Checked);
			// The first folder shows unchecked once one of its types is unchecked, while the
			// second stays checked.
			Assert.False(tree.Nodes[0].Checked);
			Assert.True(tree.Nodes[1].Checked);
			Assert.False(Field<CheckBox>(reopened, "alertVibrateCheckbox").Checked);
		}

		[Fact]
		public void SmartphoneHidesThePocketPcOnlyControls()
		{
			// Sets the platform variable for the whole process; it is not reset here.
			Environment.SetEnvironmentVariable("BELLATIA_PLATFORM", "SmartPhone");
			GeneralPrefsForm general = new GeneralPrefsForm();
			AlertSettingsForm alerts = new AlertSettingsForm();
			general.Show();
			alerts.Show();
			Assert.True(Field<CustomComboBox>(general, "unitsCombo").Visible);
			Assert.False(Field<CustomComboBox>(general, "displayOptionsCombo").Visible);
			Assert.False(Field<Label>(general, "tempNotifStyleLabel").Visible);
			Assert.True(Field<CheckBox>(alerts, "enableAlertsCheckbox").Visible);
			Assert.False(Field<CheckBox>(alerts, "alertVibrateCheckbox").Visible);
			// On this platform the alerts tree is never created, so the field stays null.
			Assert.Null(Field<TreeView>(alerts, "alertsTree"));
			general.Close();
			alerts.Close();
		}
	}
}
