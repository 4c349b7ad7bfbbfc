/*
 * Keeps the user's display, alert and update-timing settings in one lazily created shared object,
 * loading each from the registry through RegService.Load with a default and writing each back
 * through RegService.Save. Callers reach it through Instance, whose first use runs Init to read
 * every stored value into the private fields. The Set methods each update the in-memory property
 * and the matching registry value together, so later readers of Instance see the change without
 * reloading. Booleans are stored as the integers 1 and 0, and update intervals are stored as
 * seconds and mapped back onto entries of the updateIntervals table.
 */
using System;

namespace BELLATIA.UI
{
	public class Preferences
	{
		/// <summary>
		/// Defaults handed to RegService.Load when a value has not been stored yet; those standing
		/// for on/off settings use 1 for on and 0 for off.
		/// </summary>
		private static int DEFAULT_UNITS							= 0; // Imperial
		private static int DEFAULT_SHOW_TODAY_PLUGIN				= 1; // Visible
		private static int DEFAULT_SHOW_TEMP						= 1; // On in Taskbar
		private static int DEFAULT_FORECAST_UPDATE					= 3600; // 1 hour
		private static int DEFAULT_CONDITIONS_UPDATE				= 1800; // 30 minutes
		private static int DEFAULT_ALERT_UPDATE						= 1800; // 30 minutes
		private static int DEFAULT_ESTABLISH_CONNECTION				= 1; // Yes, don't bug me
		private static int DEFAULT_ALERTS_ENABLED					= 1; // Yes show me alerts
		private static int DEFAULT_ALERT_VIBRATE					= 1; // Yes vibrate
		private static int DEFAULT_ALERT_TURN_ON_DISPLAY			= 1; // Yes turn on display
		private static int DEFAULT_USE_UPDATE_SCHEDULE				= 0; // No	
		/// <summary>
		/// Hours on a 24-hour clock, so the default quiet window runs overnight from 22 to 5 and
		/// wraps past midnight.
		/// </summary>
		private static int DEFAULT_UPDATE_SILENCE_START				= 22; // Silence at 10 PM
		private static int DEFAULT_UPDATE_SILENCE_STOP				= 5; // Stop silence at 5 AM
		private static int DEFAULT_SHOW_DETAILS_IN_FULL_APP			= 1; // Yes show details in full app

		/// <summary>
		/// Candidate values for BubbleStyle; defaultBubbleClassID is the fallback Init uses when no
		/// temp_notif_clsid value is stored.
		/// </summary>
		public static string oem2BubbleClassID						= "CLSID_SHNAPI_OemNotif2";
		public static string defaultBubbleClassID					= "CLSID_WEATHERBUGPLUG";
		
		/// <summary>
		/// Plain flags left for other code to set and clear; nothing in this class reads or writes
		/// them apart from these properties.
		/// </summary>
		public bool LocationChanged									{ get { return locationChanged; } set { locationChanged = value; } }
		public bool SettingsChanged									{ get { return settingsChanged; } set { settingsChanged = value; } }

		public string BubbleStyle									{ get { return bubbleStyle; } set { bubbleStyle = value; } }

		public int Units											{ get { return units; } set { units = value; } }
		public bool ShowTodayPlugin									{ get { return showTodayPlugin; } set { showTodayPlugin = value; } }
		public bool ShowTempInTaskbar								{ get { return showTempInTaskbar; } set { showTempInTaskbar = value; } }
		public bool AlertsEnabled									{ get { return alertsEnabled; } set { alertsEnabled = value; } }
		public bool AlertVibrate									{ get { return alertVibrate; } set { alertVibrate = value; } }
		public bool AlertTurnOnDisplay								{ get { return alertTurnOnDisplay; } set { alertTurnOnDisplay = value; } }

		public UpdateInterval ForecastUpdate						{ get { return forecastUpdate; } set { forecastUpdate = value; } }
		public UpdateInterval ConditionsUpdate						{ get { return conditionsUpdate; } set { conditionsUpdate = value; } }
		public UpdateInterval AlertUpdate							{ get { return alertUpdate; } set { alertUpdate = value; } }
		/// <summary>
		/// The only intervals the setters accept and the only ones Init can restore, matched by
		/// label when set and by seconds when loaded; "Manual" uses -1 seconds, which no real
		/// interval has.
		/// </summary>
		public UpdateInterval[] updateIntervals								= new UpdateInterval[] {
																			new UpdateInterval("5 minutes", 300),
																			new UpdateInterval("15 minutes", 900),
																			new UpdateInterval("30 minutes", 1800),
																			new UpdateInterval("1 hour", 3600),
																			new UpdateInterval("2 hours", 7200),
																			new UpdateInterval("4 hours", 14400),
																			new UpdateInterval("12 hours", 43200),
																			new UpdateInterval("Daily", 86400),
																			new UpdateInterval("Manual", -1)
																			};

		/// <summary>
		/// Held as 0 or 1 rather than a bool, because SetEstablishConnection stores its flag that
		/// way and Init copies the stored number directly.
		/// </summary>
		public int EstablishConnection								{ get { return establishConnection; } set { establishConnection = value; } }

		public int UpdateSilenceStop								{ get { return updateSilenceStop; } set { updateSilenceStop = value; } }
		public int UpdateSilenceStart								{ get { return updateSilenceStart; } set { updateSilenceStart = value; } }
		public bool UseUpdateSchedule								{ get { return useUpdateSchedule; } set { useUpdateSchedule = value; } }
		public bool ShowDetailsInFullApp							{ get { return showDetailsInFullApp; } set { showDetailsInFullApp = value; } }

		private bool locationChanged;
		private bool settingsChanged;
		private string bubbleStyle;
		private int units;
		private bool showTodayPlugin;
		private bool showTempInTaskbar;
		private bool alertsEnabled;
		private bool alertVibrate;
		private bool alertTurnOnDisplay;
		private UpdateInterval forecastUpdate;
		private UpdateInterval conditionsUpdate;
		private UpdateInterval alertUpdate;
		private int establishConnection;
		private int updateSilenceStop;
		private int updateSilenceStart;
		private bool useUpdateSchedule;
		private bool showDetailsInFullApp;

		/// <summary>
		/// Private, so Instance is the only way to get an object, and every instance starts out
		/// filled from the registry.
		/// </summary>
		private Preferences()
		{
			Init();
		}

		private static Preferences instance							= null;
		/// <summary>
		/// Creates the object on first access and hands back that same object afterwards, so every
		/// caller shares one set of settings.
		/// </summary>
		public static Preferences Instance
		{
			get 
			{
				if(instance == null)
				{
					instance = new Preferences();
				}
				return instance;
			}
		}

		// why are we re-grabbing all these reg values here
		// until we register a notification on the shared values, 
		// just grab them when necessary
		private void Init()
		{ 
			// Units comes from the shared key, unlike every other setting here, which comes from
			// the plug-in key.
			Units = (int)RegService.Load(RegService.SharedRegKey, "Units", DEFAULT_UNITS);

			int tempshowpref = (int)RegService.Load( "Software\\WeatherBug\\TodayPlugin", "show_today_plugin", DEFAULT_SHOW_TODAY_PLUGIN );
			// Only a stored 1 counts as visible; 0 or any other number reads as hidden.
			ShowTodayPlugin = ( tempshowpref == 1 );

			int tempshowtemppref = (int)RegService.Load( "Software\\WeatherBug\\TodayPlugin", "TempInTaskbar", DEFAULT_SHOW_TEMP );
			ShowTempInTaskbar = ( tempshowtemppref == 1 );
			
			// Get the current update intervals
			int forecast_update_interval = (int)RegService.Load( "Software\\WeatherBug\\TodayPlugin", "forecast_update", DEFAULT_FORECAST_UPDATE );
			int conditions_update_interval = (int)RegService.Load( "Software\\WeatherBug\\TodayPlugin", "conditions_update", DEFAULT_CONDITIONS_UPDATE );
			int alert_update_interval = (int) RegService.Load( "Software\\WeatherBug\\TodayPlugin", "alert_update", DEFAULT_ALERT_UPDATE);
			// Maps stored seconds back onto table entries: a stored 3600 matches "1 hour". A
			// stored value matching no entry leaves that property null.
			foreach(UpdateInterval interval in updateIntervals)
			{
				if(forecast_update_interval == interval.Interval)
					ForecastUpdate = interval;
				if(conditions_update_interval == interval.Interval)
					ConditionsUpdate = interval;
				if(alert_update_interval == interval.Interval)
					AlertUpdate = interval;
			}

			// Find all of the rest of the possible saved values

			EstablishConnection = (int)RegService.Load( "Software\\WeatherBug\\TodayPlugin", "establish_connection", DEFAULT_ESTABLISH_CONNECTION );

			// Same 1-means-true rule as the visibility flags, using the per-setting default when
			// nothing is stored.
			AlertVibrate = (1 == (int) RegService.Load( "Software\\WeatherBug\\TodayPlugin", "alert_vibrate", DEFAULT_ALERT_VIBRATE));
			AlertTurnOnDisplay = (1 == (int) RegService.Load( "Software\\WeatherBug\\TodayPlugin", "alert_show_display", DEFAULT_ALERT_TURN_ON_DISPLAY));
			AlertsEnabled = (1 == (int) RegService.Load( "Software\\WeatherBug\\TodayPlugin", "showalerts", DEFAULT_ALERTS_ENABLED));
			UseUpdateSchedule = (1 == (int) RegService.Load( "Software\\WeatherBug\\TodayPlugin", "use_update_schedule", DEFAULT_USE_UPDATE_SCHEDULE));
			UpdateSilenceStart = (int) RegService.Load( "Software\\WeatherBug\\TodayPlugin", "update_silence_start", DEFAULT_UPDATE_SILENCE_START);
			UpdateSilenceStop = (int) RegService.Load( "Software\\WeatherBug\\TodayPlugin", "update_silence_stop", DEFAULT_UPDATE_SILENCE_STOP);

			// Read as a string, unlike the other values, which are cast to int.
			BubbleStyle = (string) RegService.Load( "Software\\WeatherBug\\TodayPlugin", "temp_notif_clsid", defaultBubbleClassID);

			ShowDetailsInFullApp = (1 == (int) RegService.Load( "Software\\WeatherBug\\TodayPlugin", "show_details_full_app", DEFAULT_SHOW_DETAILS_IN_FULL_APP));
		}
		
		// Methods to set various settings and registry keys
		//
		public void SetUnits( int units )
		{
			Units = units;

			RegService.Save(RegService.SharedRegKey, "Units", units);
		}
		public void SetTempVisibility(bool show)
		{
			ShowTempInTaskbar = show;

			int val = 0;
			if(show)
				val = 1;            
			RegService.Save("Software\\WeatherBug\\TodayPlugin", "TempInTaskbar", val);
		}
		
		public void SetPluginVisibility(bool show)
		{
			ShowTodayPlugin = show;

			int val = 0;
			if(show)
				val = 1;
			RegService.Save("Software\\WeatherBug\\TodayPlugin", "show_today_plugin", val);
		}

		public void SetForecastUpdateInterval(string label)
		{
			// Accepts only a label found in updateIntervals; for any other label neither the
			// property nor the registry changes.
			UpdateInterval update = GetIntervalFromLabel(label);
			if(update != null)
			{
				ForecastUpdate = update;
				RegService.Save("Software\\WeatherBug\\TodayPlugin", "forecast_update", update.Interval);
			}
		}
		
		public void SetConditionsUpdateInterval(string label)
		{
			UpdateInterval update = GetIntervalFromLabel(label);
			if(update != null)
			{
				ConditionsUpdate = update;
				RegService.Save("Software\\WeatherBug\\TodayPlugin", "conditions_update", update.Interval);
			}
		}
		
		public void SetAlertUpdateInterval(string label)
		{
			UpdateInterval update = GetIntervalFromLabel(label);
			if(update != null)
			{
				AlertUpdate = update;
				RegService.Save("Software\\WeatherBug\\TodayPlugin", "alert_update", update.Interval);
			}
		}
		
		/// <summary>
		/// Turns the flag into 0 or 1 before storing it, so EstablishConnection and the registry
		/// hold the same number.
		/// </summary>
		public void SetEstablishConnection( bool establish )
		{
			// Save the value in the registry
			int val = 0;
			if(establish)
				val = 1;
			EstablishConnection = val;
			RegService.Save("Software\\WeatherBug\\TodayPlugin", "establish_connection", val);
		}

		/// <summary>
		/// Compares labels with string.Equals, which is case-sensitive, so "1 Hour" finds nothing;
		/// returns null when nothing matches.
		/// </summary>
		public UpdateInterval GetIntervalFromLabel(string label)
		{
			foreach(UpdateInterval update in updateIntervals)
			{
				if(update.Label.Equals(label))
					return update;
			}
			return null;
		}
		
		/// <summary>
		/// Writes the registry value first and then the property; like the other boolean setters,
		/// true is stored as 1 and false as 0.
		/// </summary>
		public void SetAlertsEnabeld(bool enable)
		{
			int val = 0;
			if(enable)
				val = 1;
			RegService.Save("Software\\WeatherBug\\TodayPlugin", "showalerts", val);
			AlertsEnabled = enable;
		}

		public void SetAlertVibrate(bool vibrate)
		{
			int val = 0;
			if(vibrate)
				val = 1;
			RegService.Save("Software\\WeatherBug\\TodayPlugin", "alert_vibrate", val);
			AlertVibrate = vibrate;
		}
		
		public void SetAlertTurnOnDisplay(bool turnOnDisplay)
		{
			int val = 0;
			if(turnOnDisplay)
				val = 1;
			RegService.Save("Software\\WeatherBug\\TodayPlugin", "alert_show_display", val);
			AlertTurnOnDisplay = turnOnDisplay;
		}

		/// <summary>
		/// When the schedule is turned off, only the 0 flag is written and the stored start and
		/// stop hours stay as they were.
		/// </summary>
		public void SetSilenceTime(bool useUpdateSchedule, int startTime, int stopTime)
		{
			if(useUpdateSchedule)
			{
				RegService.Save("Software\\WeatherBug\\TodayPlugin", "use_update_schedule", 1);
				RegService.Save("Software\\WeatherBug\\TodayPlugin", "update_silence_start", startTime);
				RegService.Save("Software\\WeatherBug\\TodayPlugin", "update_silence_stop", stopTime);
			}
			else
			{
				RegService.Save("Software\\WeatherBug\\TodayPlugin", "use_update_schedule", 0);
			}

			// The in-memory values are updated in both branches, so after disabling,
			// UpdateSilenceStart and UpdateSilenceStop hold the arguments even though the registry
			// keeps the older hours.
			UseUpdateSchedule = useUpdateSchedule;
			UpdateSilenceStart = startTime;
			UpdateSilenceStop = stopTime;
		}

		
		/// <summary>
		/// Stores the class ID string as given, with no check against the two known IDs.
		/// </summary>
		public void SetBubbleStyle(string style)
		{
			BubbleStyle = style;
			RegService.Save("Software\\WeatherBug\\TodayPlugin", "temp_notif_clsid", bubbleStyle);
		}

		/// <summary>
		/// Keeps the bool in the property and saves its 0/1 form, so Init reads it back as the same
		/// value.
		/// </summary>
		public void SetShowDetailsInFullApp(bool val)
		{
			int val2 = 0;
			if(val)
				val2 = 1;

			ShowDetailsInFullApp = val;
			RegService.Save("Software\\WeatherBug\\TodayPlugin", "show_details_full_app", val2);
		}
	}
}
