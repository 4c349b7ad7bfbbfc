// Stand-in for the weather data service, which can't be had here: a small working replacement
// that answers the program's two requests (../../../shared/weather-service.md) on this machine's
// loopback, on the port given on its command line, from the cities and stations in places.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace WeatherService
{
	public static class Program
	{
		private static readonly JavaScriptSerializer json = new JavaScriptSerializer();

		public static void Main(string[] args)
		{
			string data = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "places.json"));
			List<Dictionary<string, object>> cities = json.Deserialize<List<Dictionary<string, object>>>(data);

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://localhost:" + int.Parse(args[0]) + "/");
			listener.Start();
			Console.WriteLine("Weather service stand-in listening on port " + args[0]);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				List<Dictionary<string, object>> answer = Answer(cities, context.Request);
				byte[] body = Encoding.UTF8.GetBytes(answer == null ? "not found" : json.Serialize(answer));
				context.Response.StatusCode = answer == null ? 404 : 200;
				context.Response.ContentType = "application/json; charset=utf-8";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		/// <summary>
		/// The list a request asks for, or null for a request the service doesn't know.
		/// </summary>
		private static List<Dictionary<string, object>> Answer(List<Dictionary<string, object>> cities, HttpListenerRequest request)
		{
			List<Dictionary<string, object>> answer = new List<Dictionary<string, object>>();
			string search = request.QueryString["search"];
			string cityId = request.QueryString["city"];
			if (request.Url.AbsolutePath == "/cities" && search != null)
			{
				foreach (Dictionary<string, object> city in cities)
				{
					if (Matches(city, search.Trim()))
					{
						answer.Add(CityAnswer(city));
					}
				}
				return answer;
			}
			if (request.Url.AbsolutePath == "/stations" && cityId != null)
			{
				foreach (Dictionary<string, object> city in cities)
				{
					if ((string)city["id"] == cityId)
					{
						foreach (Dictionary<string, object> station in (System.Collections.ArrayList)city["stations"])
						{
							answer.Add(StationAnswer(city, station));
						}
					}
				}
				return answer;
			}
			return null;
		}

		/// <summary>
		/// Five digits: the U.S. city with that zip. Otherwise the text before the first comma
		/// starts the city's name, and the text after it, if any, is its state code or country.
		/// </summary>
		private static bool Matches(Dictionary<string, object> city, string search)
		{
			if (Regex.IsMatch(search, "^[0-9]{5}$"))
			{
				return (string)city["zip"] == search;
			}
			int comma = search.IndexOf(',');
			string name = (comma < 0 ? search : search.Substring(0, comma)).Trim();
			if (!((string)city["name"]).StartsWith(name, StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			if (comma < 0)
			{
				return true;
			}
			string region = search.Substring(comma + 1).Trim();
			return string.Equals(region, (string)city["state"], StringComparison.OrdinalIgnoreCase)
				|| string.Equals(region, (string)city["country"], StringComparison.OrdinalIgnoreCase);
		}

		private static Dictionary<string, object> CityAnswer(Dictionary<string, object> city)
		{
			Dictionary<string, object> answer = new Dictionary<string, object>();
			foreach (string key in new[] { "id", "name", "state", "country", "zip" })
			{
				answer[key] = city[key];
			}
			return answer;
		}

		private static Dictionary<string, object> StationAnswer(Dictionary<string, object> city, Dictionary<string, object> station)
		{
			Dictionary<string, object> answer = new Dictionary<string, object>();
			answer["id"] = station["id"];
			answer["name"] = station["name"];
			answer["city"] = city["name"];
			answer["state"] = city["state"];
			answer["country"] = city["country"];
			return answer;
		}
	}
}
