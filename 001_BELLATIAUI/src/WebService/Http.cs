using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BELLATIA.UI;

namespace BELLATIA.WebService
{
	/// <summary>
	/// Sends requests to the weather data service, whose base address is the registry value
	/// service_url under RegService.BaseRegKey.
	/// </summary>
	public class Http
	{
		public const string defaultServiceUrl = "http://localhost:8080/";

		/// <summary>
		/// Runs the GET off the UI thread and then calls the request's OnRequestComplete, on the
		/// UIListener's thread when one is set. A failed request leaves ResponseObj null.
		/// </summary>
		public static void GetRequest(Request request)
		{
			string url = (string)RegService.Load(RegService.BaseRegKey, RegService.serviceUrl, defaultServiceUrl)
				+ request.Service + Uri.EscapeDataString(request.Parameters);
			ThreadPool.QueueUserWorkItem(delegate(object state) { Fetch(request, url); });
		}

		private static void Fetch(Request request, string url)
		{
			request.ResponseObj = null;
			try
			{
				HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
				using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				{
					if (response.StatusCode == HttpStatusCode.OK)
					{
						request.ResponseObj = request.ParseResponse(reader.ReadToEnd());
					}
				}
			}
			catch (Exception)
			{
				// No server, a bad status or a bad address: the request ends with no answer.
			}

			if (request.OnRequestComplete == null)
			{
				return;
			}
			if (request.UIListener != null)
			{
				request.UIListener.BeginInvoke(request.OnRequestComplete, new object[] { request });
			}
			else
			{
				request.OnRequestComplete(request);
			}
		}
	}
}
