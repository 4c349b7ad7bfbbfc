using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using BELLATIA.UI.Controls;
using BELLATIA.UI.Forms;
using BELLATIA.WebService;
using Xunit;

namespace BELLATIA.UI.Tests
{
	public class MyLocationsTests : ProgramTest, IClassFixture<WeatherServiceStandIn>
	{
		public MyLocationsTests(WeatherServiceStandIn service)
		{
			RegService.Save(RegService.BaseRegKey, RegService.serviceUrl, service.Url);
		}

		/// <summary>
		/// Each list row's Tag holds its Station, and this reads the saved names in row order.
		/// </summary>
		private static List<string> SavedNames(MyLocations form)
		{
			List<string> names = new List<string>();
			foreach (CustomListItem item in Field<OwnerDrawnListBox>(form, "locationList").Items)
			{
				names.Add(((Station)item.Tag).SavedName);
			}
			return names;
		}

		private static string Current()
		{
			// Station0 holds the serialized current station; this returns its saved name.
			return new Station((string)Load(RegService.SharedRegKey, "Station0")).SavedName;
		}

		[Fact]
		public void ListsTheSavedPlacesSkippingEmptySlots()
		{
			// Slots 0, 3 and 19 leave gaps, and the list must keep slot order while skipping the
			// empty ones.
			SavePlace(0, "KBOS", "Home");
			SavePlace(3, "KORD", "Work");
			SavePlace(19, "KJFK", "Trip");
			MyLocations form = new MyLocations();
			Assert.Equal(new[] { "Home", "Work", "Trip" }, SavedNames(form));
			CustomListItem first = (CustomListItem)Field<OwnerDrawnListBox>(form, "locationList").Items[0];
			Assert.Equal("Boston, MA", first.Text);

			// The row is painted twice: making another station current leaves its pixels
			// unchanged, while making Boston current changes them.
			string plain = Painted(first);
			// SavePlace's return value is stored as Station0, and Current parses it as a
			// serialized Station.
			RegService.Save(RegService.SharedRegKey, "Station0", SavePlace(5, "KORD", "Work"));
			Assert.Equal(plain, Painted(first));
			RegService.Save(RegService.SharedRegKey, "Station0", SavePlace(5, "KBOS", "Home"));
			Assert.NotEqual(plain, Painted(first));
		}

		/// <summary>
		/// The row's pixels, to tell whether the current station's prefix was drawn.
		/// </summary>
		private static string Painted(CustomListItem item)
		{
			using (Bitmap bitmap = new Bitmap(200, 60))
			using (Graphics g = Graphics.FromImage(bitmap))
			using (MemoryStream png = new MemoryStream())
			{
				item.OnPaint(g, new Rectangle(0, 0, 200, 60));
				bitmap.Save(png, ImageFormat.Png);
				// The PNG bytes in Base64 give a string that two paints can be compared by.
				return Convert.ToBase64String(png.ToArray());
			}
		}

		[Fact]
		public void AddLocationWalksTheWizardAndPutsTheNewPlaceFirstAndCurrent()
		{
			SavePlace(0, "KORD", "Work");
			MyLocations form = new MyLocations();
			// The handler sees each form as it opens: it types a search, picks the second city,
			// names the station, and clicks menuItem1 to move on.
			List<Form> opened = WithForms(delegate { Click(form, "menuItem1"); }, delegate(Form step)
			{
				if (step is CitySearch)
				{
					Field<TextBox>(step, "searchBox").Text = "Boston";
				}
				else if (step is CitySelectionForm)
				{
					Field<OwnerDrawnListBox>(step, "cityList").SelectedIndex = 1;
				}
				else if (step is EditStationForm)
				{
					Field<TextBox>(step, "stationNameInput").Text = "Trip";
				}
				Click(step, "menuItem1");
			});
			Assert.Equal(new[] { typeof(CitySearch), typeof(CitySelectionForm), typeof(StationSelectionForm), typeof(EditStationForm) },
				opened.ConvertAll(delegate(Form step) { return step.GetType(); }));
			// The new place goes first in the list and becomes Station0.
			Assert.Equal(new[] { "Trip", "Work" }, SavedNames(form));
			Assert.Equal("Trip", Current());
			Assert.Equal("Boston, United Kingdom", ((CustomListItem)Field<OwnerDrawnListBox>(form, "locationList").Items[0]).Text);

			// With no stations to choose from, confirming leaves Station null and the dialog
			// result is not OK.
			StationSelectionForm noStations = new StationSelectionForm(new ArrayList());
			Click(noStations, "menuItem1");
			Assert.Null(noStations.Station);
			Assert.NotEqual(DialogResult.OK, noStations.DialogResult);
		}

		[Fact]
		public void EditRenamesTheSelectedPlace()
		{
			SavePlace(0, "KBOS", "Home");
			SavePlace(1, "KORD", "Work");
			MyLocations form = new MyLocations();
			Field<OwnerDrawnListBox>(form, "locationList").SelectedIndex = 1;
			List<Form> opened = WithForms(delegate { Click(form, "menuItem3"); }, delegate(Form edit)
			{
				Field<TextBox>(edit, "stationNameInput").Text = "Office";
				Click(edit, "menuItem1");
			});
			Assert.IsType<EditStationForm>(Assert.Single(opened));
			Assert.Equal(new[] { "Home", "Office" }, SavedNames(form));
		}

		[Fact]
		public void AnEmptyNameIsRefusedAndTheFormStaysOpen()
		{
			SavePlace(0, "KBOS", "Home");
			MyLocations form = new MyLocations();
			bool stayedOpen = false;
			// An empty name must leave the edit form visible after confirming. The handler then
			// closes each form itself; only the count of opened forms is checked, not their kinds.
			List<Form> opened = WithForms(delegate { Click(form, "menuItem3"); }, delegate(Form edit)
			{
				if (edit is EditStationForm)
				{
					Field<TextBox>(edit, "stationNameInput").Text = "";
					Click(edit, "menuItem1");
					stayedOpen = edit.Visible;
				}
				edit.Close();
			});
			Assert.True(stayedOpen);
			Assert.Equal(2, opened.Count);
			Assert.Equal(new[] { "Home" }, SavedNames(form));
		}

		[Fact]
		public void SetAsCurrentMakesTheSelectedPlaceStation0()
		{
			SavePlace(0, "KBOS", "Home");
			SavePlace(1, "KORD", "Work");
			MyLocations form = new MyLocations();
			Field<OwnerDrawnListBox>(form, "locationList").SelectedIndex = 1;
			Click(form, "setAsCurrentMenu");
			Assert.Equal("Work", Current());
		}

		[Fact]
		public void DeleteThenCloseWritesTheListInOrderAndRemovesTheRest()
		{
			SavePlace(0, "KBOS", "Home");
			SavePlace(1, "KORD", "Work");
			SavePlace(2, "KJFK", "Trip");
			MyLocations form = new MyLocations();
			form.Show();
			Field<OwnerDrawnListBox>(form, "locationList").SelectedIndex = 0;
			// Deleting asks a question, and answering Yes removes the selected place. The first
			// remaining place then becomes current.
			WithForms(delegate { Click(form, "menuItem4"); }, delegate(Form question) { question.DialogResult = DialogResult.Yes; });
			Assert.Equal(new[] { "Work", "Trip" }, SavedNames(form));
			Assert.Equal("Work", Current());

			// Closing writes the remaining places to Favorite0 and Favorite1 in list order. It
			// deletes the leftover Favorite2 and flags LocationChanged.
			form.Close();
			Assert.Equal("Work", new Station((string)Load(RegService.SharedRegKey, "Favorite0")).SavedName);
			Assert.Equal("Trip", new Station((string)Load(RegService.SharedRegKey, "Favorite1")).SavedName);
			Assert.Null(Load(RegService.SharedRegKey, "Favorite2"));
			Assert.True(Preferences.Instance.LocationChanged);
		}
	}
}
