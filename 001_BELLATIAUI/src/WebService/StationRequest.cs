namespace BELLATIA.WebService
{
	/// <summary>
	/// Asks for the weather stations of one city; the answer is an ArrayList of Station.
	/// </summary>
	public class StationRequest : Request
	{
		public StationRequest(City city)
		{
			Parameters = city.Id;
		}

		public override string Service
		{
			get { return "stations?city="; }
		}

		public override object ParseResponse(string text)
		{
			return ParseList(text, delegate(JSONObject obj) { return new Station(obj); });
		}
	}
}
