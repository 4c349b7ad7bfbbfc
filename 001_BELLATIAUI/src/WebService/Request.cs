using System;
using System.Collections;
using System.Windows.Forms;

namespace BELLATIA.WebService
{
	/// <summary>
	/// Called when a request has ended, whether or not it brought an answer.
	/// </summary>
	public delegate void RequestCompleteHandler(Request request);

	/// <summary>
	/// One question to the weather data service. Http sends it and fills ResponseObj, which stays
	/// null when the request fails.
	/// </summary>
	public abstract class Request
	{
		private string parameters = "";
		private Control uiListener;
		private RequestCompleteHandler onRequestComplete;
		private object responseObj;

		/// <summary>
		/// The value of the query, sent URL-escaped after Service.
		/// </summary>
		public string Parameters
		{
			get { return parameters; }
			set { parameters = value; }
		}

		/// <summary>
		/// When set, OnRequestComplete is called on this control's thread.
		/// </summary>
		public Control UIListener
		{
			get { return uiListener; }
			set { uiListener = value; }
		}

		public RequestCompleteHandler OnRequestComplete
		{
			get { return onRequestComplete; }
			set { onRequestComplete = value; }
		}

		public object ResponseObj
		{
			get { return responseObj; }
			set { responseObj = value; }
		}

		/// <summary>
		/// The path and query name below the service's base address, such as "cities?search=".
		/// </summary>
		public abstract string Service { get; }

		/// <summary>
		/// Turns the answer's text into the response object, or null when it does not parse.
		/// </summary>
		public abstract object ParseResponse(string text);

		/// <summary>
		/// Reads a JSON array of objects into a list, one item per object; null when the text is
		/// not such an array.
		/// </summary>
		protected static ArrayList ParseList(string text, Converter<JSONObject, object> read)
		{
			JSONArray array = JSONTokenizer.parseArray(text);
			if (array == null)
			{
				return null;
			}
			ArrayList list = new ArrayList();
			for (int i = 0; i < array.getSize(); i++)
			{
				JSONObject obj = array.getObject(i);
				if (obj == null)
				{
					return null;
				}
				list.Add(read(obj));
			}
			return list;
		}
	}
}
