/*
 * Reads and writes named values under keys in HKEY_LOCAL_MACHINE through the OpenNETCF registry
 * wrapper. It also holds the key paths and value names the UI uses, such as the shared default
 * station and the plugin's disabled alert types. Save reports failure as false, and Load returns a
 * caller-supplied default when a value is absent.
 */
using System;
using OpenNETCF.Win32;


namespace BELLATIA.UI
{
	internal class RegService
	{
		public const String BaseRegKey = @"Software\WeatherBug";
		public const String PluginRegKey = @"Software\WeatherBug\TodayPlugin";
		/// <summary>
		/// Unlike the other key paths, this is a static field rather than a constant, so it can be
		/// reassigned at run time.
		/// </summary>
		public static String SharedRegKey = @"Software\WeatherBug\Shared";
		public const String station0Prop = "Station0";
		public const String favStationBase = "Favorite";
		public const String units = "Units";
		public const String pluginVisibility = "show_today_plugin";
		public const String tempNotificationVisibilty = "TempInTaskbar";
		public const String forecastUpdate = "forecast_update";
		public const String alertUpdate = "alert_update";
		public const String conditionsUpdate = "conditions_update";

		public const String alertsEnabled = "showalerts";
		public const String alertsVibrate = "alert_vibrate";
		public const String alertsTurnOnDisplay = "alert_show_display";
		/// <summary>
		/// Holds the pipe-delimited list of unchecked alert type ids that AlertSettingsForm writes,
		/// such as "|25|181|".
		/// </summary>
		public const String alertTypesProp = "disabled_alert_types";

		public const String establishConnectionProp = "establish_connection";
		public const String useUpdateSchedule = "use_update_schedule";
		public const String updateSilenceStart = "update_silence_start";
		public const String updateSilenceStop = "update_silence_stop";
		
		public const String bubbleStyle = "temp_notif_clsid";

		public const String show_details_full_app = "show_details_full_app";

		/// <summary>
		/// The weather data service's base address, under BaseRegKey.
		/// </summary>
		public const String serviceUrl = "service_url";




		/// <summary>
		/// Saves a preference in the registry
		/// </summary>
		/// <param name="key"> the key</param>
		/// <param name="prop"> the value name</param>
		/// <param name="value"> the value</param>
		public static Boolean Save(String key, String prop, Object value)
		{
			Boolean success = true;
			try
			{
				// CreateSubKey opens the key or creates it. Any exception while opening, writing
				// or closing yields false instead of propagating.
				RegistryKey rkey = Registry.LocalMachine.CreateSubKey(key);
				rkey.SetValue(prop, value);
				rkey.Close();
			} 
			catch(Exception)
			{
				success = false;
			}
			return success;
		}

		public static Object Load(String key, String prop)
		{
			return Load(key, prop, null);
		}

		public static Object Load(String key, String prop, Object defaultValue)
		{
				// Because the key is opened with CreateSubKey, a read also creates the key when it
				// is missing. No exception is caught here, so registry errors reach the caller.
				RegistryKey rkey = Registry.LocalMachine.CreateSubKey(key);
				if(rkey != null)
				{
					// GetValue returns defaultValue when the name is absent; the two-argument
					// overload passes null.
					Object value = rkey.GetValue(prop, defaultValue);
					rkey.Close();
					return value;
				}
				return defaultValue;
		}
	}
}
