using System;

namespace BELLATIA.WebService
{
	/// <summary>
	/// A city the service found; state is "" outside the U.S.
	/// </summary>
	public class City
	{
		private string id;
		private string name;
		private string state;
		private string country;

		public City(JSONObject obj)
		{
			id = obj.getActualString("id");
			name = obj.getActualString("name");
			state = obj.getActualString("state");
			country = obj.getActualString("country");
		}

		public string Id
		{
			get { return id; }
		}

		/// <summary>
		/// "Boston, MA" when the place has a state, else "Paris, France".
		/// </summary>
		public static string Location(string name, string state, string country)
		{
			return name + ", " + (state.Length > 0 ? state : country);
		}

		public override string ToString()
		{
			return Location(name, state, country);
		}
	}
}
