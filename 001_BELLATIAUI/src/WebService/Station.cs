using System;
using System.Text;

namespace BELLATIA.WebService
{
	/// <summary>
	/// A weather station, with the name the user saved it under ("" until named). It is kept in
	/// the registry as the JSON text of Serialize.
	/// </summary>
	public class Station
	{
		private string id;
		private string name;
		private string city;
		private string state;
		private string country;
		private string savedName;

		/// <summary>
		/// Reads a station back from the text Serialize wrote.
		/// </summary>
		public Station(string serialized) : this(JSONTokenizer.parseObject(serialized))
		{
		}

		public Station(JSONObject obj)
		{
			id = obj.getActualString("id");
			name = obj.getActualString("name");
			city = obj.getActualString("city");
			state = obj.getActualString("state");
			country = obj.getActualString("country");
			savedName = obj.getActualString("savedName");
		}

		public string Id
		{
			get { return id; }
		}

		public string Name
		{
			get { return name; }
		}

		public string SavedName
		{
			get { return savedName; }
			set { savedName = value; }
		}

		public string GetLocation()
		{
			return City.Location(city, state, country);
		}

		public string Serialize()
		{
			JSONObject obj = new JSONObject();
			obj.addMember("id", new JSONString(id));
			obj.addMember("name", new JSONString(name));
			obj.addMember("city", new JSONString(city));
			obj.addMember("state", new JSONString(state));
			obj.addMember("country", new JSONString(country));
			obj.addMember("savedName", new JSONString(savedName));
			StringBuilder sb = new StringBuilder();
			obj.serialize(sb);
			return sb.ToString();
		}
	}
}
