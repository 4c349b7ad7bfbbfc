/*
 * Tests the web-service requests and the city search dialog against the weather service process
 * that the class fixture shares. ProgramTest's constructor runs first and clears the registry, so
 * each test starts with only the fixture's URL saved as the service URL. Send runs a request
 * through Http.GetRequest and blocks on its completion callback. Texts flattens an ArrayList
 * result into strings that an Assert.Equal can compare.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using BELLATIA.WebService;
using Xunit;

namespace BELLATIA.UI.Tests
{
	public class WebServiceTests : ProgramTest, IClassFixture<WeatherServiceStandIn>
	{
		public WebServiceTests(WeatherServiceStandIn service)
		{
			RegService.Save(RegService.BaseRegKey, RegService.serviceUrl, service.Url);
		}

		private static Request Send(Request request)
		{
			ManualResetEvent done = new ManualResetEvent(false);
			// The callback sets the event. If it never fires, the wait gives up after 10000 ms and
			// the assert fails instead of hanging.
			request.OnRequestComplete = delegate { done.Set(); };
			Http.GetRequest(request);
			Assert.True(done.WaitOne(10000));
			return request;
		}

		private static List<string> Texts(object list)
		{
			List<string> texts = new List<string>();
			foreach (object item in (ArrayList)list)
			{
				// A Station becomes name, slash, location, for example "Seattle-Tacoma Airport /
				// Seattle, WA". Any other item, such as a City, uses its ToString.
				texts.Add(item is Station ? ((Station)item).Name + " / " + ((Station)item).GetLocation() : item.ToString());
			}
			return texts;
		}

		[Fact]
		public void CitySearchGivesTheMatchingCitiesOrNone()
		{
			CitySearchRequest boston = new CitySearchRequest();
			boston.Parameters = "Boston";
			Assert.Equal(new[] { "Boston, MA", "Boston, United Kingdom" }, Texts(Send(boston).ResponseObj));

			CitySearchRequest paris = new CitySearchRequest();
			// Surrounding spaces and a country suffix must still give exactly one match.
			paris.Parameters = " paris, France ";
			Assert.Equal(new[] { "Paris, France" }, Texts(Send(paris).ResponseObj));

			CitySearchRequest none = new CitySearchRequest();
			none.Parameters = "Zzzz";
			Assert.Empty((ArrayList)Send(none).ResponseObj);
		}

		[Fact]
		public void StationRequestGivesTheChosenCitysStations()
		{
			CitySearchRequest search = new CitySearchRequest();
			search.Parameters = "98101";
			// The search text is a postal code, and the first result is the city passed to the
			// station request.
			City seattle = (City)((ArrayList)Send(search).ResponseObj)[0];
			Assert.Equal(new[] { "Seattle-Tacoma Airport / Seattle, WA" }, Texts(Send(new StationRequest(seattle)).ResponseObj));
		}

		[Fact]
		public void WithNothingListeningTheRequestEndsWithNoAnswer()
		{
			// Port 1 on loopback has nothing listening. This URL lasts only for this test, because
			// the next test's constructor clears the registry and saves the fixture's URL again.
			RegService.Save(RegService.BaseRegKey, RegService.serviceUrl, "http://127.0.0.1:1/");
			CitySearchRequest search = new CitySearchRequest();
			search.Parameters = "Boston";
			// The stale value shows that the failed request overwrites ResponseObj with null
			// rather than leaving it untouched.
			search.ResponseObj = "stale";
			Assert.Null(Send(search).ResponseObj);
		}

		[Fact]
		public void AChosenStationKeepsItsFieldsThroughTheRegistryText()
		{
			CitySearchRequest search = new CitySearchRequest();
			search.Parameters = "Paris, FRANCE";
			City paris = (City)((ArrayList)Send(search).ResponseObj)[0];
			// Index 1 is the second station listed for Paris, and its SavedName starts empty.
			Station station = (Station)((ArrayList)Send(new StationRequest(paris)).ResponseObj)[1];
			Assert.Equal("", station.SavedName);
			station.SavedName = "Holiday";

			// Round trip: the serialized text goes back through the Station constructor, and every
			// field must survive.
			Station read = new Station(station.Serialize());
			Assert.Equal("LFPO", read.Id);
			Assert.Equal("Orly", read.Name);
			Assert.Equal("Paris, France", read.GetLocation());
			Assert.Equal("Holiday", read.SavedName);
		}

		[Fact]
		public void CitySearchRefusesShortTextAndStaysOpenWhenNothingMatches()
		{
			CitySearch search = new CitySearch();
			int messages = 0;
			// WithForms hands this callback the search dialog first, then each message box the
			// dialog raises.
			WithForms(delegate { search.ShowDialog(); }, delegate(Form form)
			{
				if (form == search)
				{
					Field<TextBox>(search, "searchBox").Text = "B";
					// A one-letter search is refused, so Cities stays null.
					Click(search, "menuItem1");
					Assert.Null(search.Cities);
					Field<TextBox>(search, "searchBox").Text = "Zzzz";
					Click(search, "menuItem1");
				}
				else
				{
					messages++;
					form.Close();
					// After the second message box, the dialog must still be open, so the test
					// closes it itself, which ends ShowDialog.
					if (messages == 2)
					{
						Assert.True(search.Visible);
						search.Close();
					}
				}
			});
			Assert.Equal(2, messages);
			// The unmatched search leaves Cities as an empty list, and closing the dialog directly
			// leaves DialogResult other than OK.
			Assert.Empty(search.Cities);
			Assert.NotEqual(DialogResult.OK, search.DialogResult);
		}
	}
}
