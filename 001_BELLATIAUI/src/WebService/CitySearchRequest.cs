namespace BELLATIA.WebService
{
	/// <summary>
	/// Searches the cities matching Parameters; the answer is an ArrayList of City.
	/// </summary>
	public class CitySearchRequest : Request
	{
		public override string Service
		{
			get { return "cities?search="; }
		}

		public override object ParseResponse(string text)
		{
			return ParseList(text, delegate(JSONObject obj) { return new City(obj); });
		}
	}
}
