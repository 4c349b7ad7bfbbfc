/*
 * Tests for the program's entry point and its settings menu. Main is non-public, so it is called
 * through reflection with command-line arguments. The messages it posts to the receiver window are
 * checked in the captured standard-error text.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using BELLATIA.UI.Controls;
using BELLATIA.UI.Forms;
using BELLATIA.UI.Forms.Settings;
using Xunit;

namespace BELLATIA.UI.Tests
{
	public class ProgramTests : ProgramTest
	{
		private static void Main(params string[] args)
		{
			// The args array is wrapped in an object array so that Invoke passes it as Main's
			// single string[] parameter.
			typeof(MainSettingsForm).Assembly.GetType("BELLATIA.UI.Program")
				.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
		}

		[Fact]
		public void SettingsMenuListsFourScreensAndOpensEachAsADialog()
		{
			MainSettingsForm menu = new MainSettingsForm();
			OwnerDrawnListBox list = Field<OwnerDrawnListBox>(menu, "settingsList");
			List<string> rows = new List<string>();
			foreach (CustomListItem item in list.Items)
			{
				rows.Add(item.Text);
			}
			Assert.Equal(new[] { "My Locations", "General Settings", "Data Update Settings", "U.S. Alert Settings" }, rows);

			System.Type[] screens = { typeof(MyLocations), typeof(GeneralPrefsForm), typeof(DataUpdatesForm), typeof(AlertSettingsForm) };
			for (int i = 0; i < screens.Length; i++)
			{
				list.SelectedIndex = i;
				bool modal = false;
				// Each screen must open as a modal dialog. The handler closes it so that the
				// menu's call returns.
				List<Form> opened = WithForms(delegate { Click(menu, "selectMenu"); }, delegate(Form form) { modal |= form.Modal; form.Close(); });
				Assert.IsType(screens[i], opened[0]);
				Assert.True(modal);
			}
		}

		[Fact]
		public void SettingsStartTellsThePluginThatSettingsChanged()
		{
			string stderr = CaptureStderr(delegate
			{
				List<Form> opened = WithForms(delegate { Main("settings"); }, delegate(Form form)
				{
					if (form is MainSettingsForm)
					{
						Field<OwnerDrawnListBox>(form, "settingsList").SelectedIndex = 1;
						Click(form, "selectMenu");
						form.Close();
					}
					else if (form is GeneralPrefsForm)
					{
						Click(form, "menuItem1");
					}
				});
				Assert.IsType<MainSettingsForm>(opened[0]);
				Assert.IsType<GeneralPrefsForm>(opened[1]);
			});
			// Opening through the settings argument and finishing General Settings must post 6076
			// and never 6025.
			Assert.Contains("PostMessage to BELLATIA_C++_RECEIVER_WINDOW: 6076", stderr);
			Assert.DoesNotContain("6025", stderr);
		}

		[Fact]
		public void ChangeLocationOpensMyLocationsAndALocationChangeWins()
		{
			SavePlace(0, "KBOS", "Home");
			// SettingsChanged is preset so the test shows that only 6025 is posted after a
			// location change.
			Preferences.Instance.SettingsChanged = true;
			string stderr = CaptureStderr(delegate
			{
				List<Form> opened = WithForms(delegate { Main("changelocation"); }, null);
				Assert.IsType<MyLocations>(Assert.Single(opened));
			});
			Assert.Contains("PostMessage to BELLATIA_C++_RECEIVER_WINDOW: 6025", stderr);
			Assert.DoesNotContain("6076", stderr);
		}

		[Fact]
		public void AnyOtherArgumentOpensNothingAndSendsNothing()
		{
			string stderr = CaptureStderr(delegate
			{
				// An unknown argument must open no form and post nothing.
				Assert.Empty(WithForms(delegate { Main("nonsense"); }, null));
			});
			Assert.DoesNotContain("PostMessage", stderr);
		}
	}
}
