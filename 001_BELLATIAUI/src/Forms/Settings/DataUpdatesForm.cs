/*
 * Settings screen for how often forecast, conditions and alert data refresh, whether to establish
 * a connection, and an hour range in which automatic updates are suppressed. The constructor
 * builds the controls and then fills them from the Preferences singleton. Done writes every
 * control back through Preferences setters, flags SettingsChanged and closes, while Cancel closes
 * without writing anything. The silence hours are shown in 12-hour form but stored in 24-hour
 * form, and two helper methods convert between them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BELLATIA.UI.Controls;

namespace BELLATIA.UI.Forms.Settings
{
	public class DataUpdatesForm : BaseForm
	{
		private MainMenu mainMenu1;
		private System.Windows.Forms.Label forecastLabel;
		private System.Windows.Forms.CheckBox establishConnectionCheckBox;
		private System.Windows.Forms.Label alertsLabel;
		private System.Windows.Forms.Label conditionsLabel;
		private System.Windows.Forms.Label mainLabel;
		private CustomComboBox forecastUpdateCombo;
		private CustomComboBox conditionsUpdateCombo;
		private CustomComboBox alertUpdateCombo;
		private MenuItem menuItem1;
		private System.Windows.Forms.Label andLabel;
		private System.Windows.Forms.CheckBox updateScheduleCheckbox;
		private CustomComboBox stopTimeCombo;
		private CustomComboBox stopTimeAMPMCombo;
		private CustomComboBox startTimeCombo;
		private CustomComboBox startTimeAMPMCombo;
		private MenuItem menuItem2;
		

		public DataUpdatesForm()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because Load reads and fills the controls it
			// creates.
			Load();
		}

		/// <summary>
		/// Each interval combo gets the same labels in list order. A combo is selected only when
		/// its stored interval equals an entry's Interval, so with no match it is left with no
		/// selection.
		/// </summary>
		private void Load()
		{
			forecastUpdateCombo.Items.Clear();
			conditionsUpdateCombo.Items.Clear();
			alertUpdateCombo.Items.Clear();

			int forecastInterval = Preferences.Instance.ForecastUpdate.Interval;
			int conditionsInterval = Preferences.Instance.ConditionsUpdate.Interval;
			int alertInterval = Preferences.Instance.AlertUpdate.Interval;

			foreach(UpdateInterval ui in Preferences.Instance.updateIntervals) 
			{
				forecastUpdateCombo.Items.Add(ui.Label);
				conditionsUpdateCombo.Items.Add(ui.Label);
				alertUpdateCombo.Items.Add(ui.Label);

				if (forecastInterval == ui.Interval) 
				{
					forecastUpdateCombo.SelectedItem = ui.Label;
				}

				if (conditionsInterval == ui.Interval) 
				{
					conditionsUpdateCombo.SelectedItem = ui.Label;
				}

				if (alertInterval == ui.Interval) 
				{
					alertUpdateCombo.SelectedItem = ui.Label;
				}
			}
			
			// Only the value 1 checks the box; any other value leaves it at the designer default
			// of unchecked.
			if (Preferences.Instance.EstablishConnection==1) 
			{
				establishConnectionCheckBox.Checked = true;
			}

			LoadSilenceTime();
		}

		private void Save()
		{
			// The selected label, not the interval number, is passed to Preferences; the cast
			// gives null when nothing is selected.
			Preferences.Instance.SetForecastUpdateInterval((string)forecastUpdateCombo.SelectedItem);
			Preferences.Instance.SetConditionsUpdateInterval((string)conditionsUpdateCombo.SelectedItem);
			Preferences.Instance.SetAlertUpdateInterval((string)alertUpdateCombo.SelectedItem);
			Preferences.Instance.SetEstablishConnection(establishConnectionCheckBox.Checked);
			
			SaveSilenceTime();
		}

		private void SaveSilenceTime() 
		{
			if (updateScheduleCheckbox.Checked)
			{
				try
				{
					// Int32.Parse throws on empty or non-numeric text, which skips SetSilenceTime
					// entirely, so the stored schedule stays as it was.
					int StartTime = Int32.Parse(startTimeCombo.Text);
					string startAMPM = startTimeAMPMCombo.Text;
					// For example, 10 with PM gives 22, and 12 with AM gives 0.
					int start24 = ConvertTo24hour(StartTime, startAMPM);
					int StopTime = Int32.Parse(stopTimeCombo.Text);
					string stopAMPM = stopTimeAMPMCombo.Text;
					int stop24 = ConvertTo24hour(StopTime, stopAMPM);

					Preferences.Instance.SetSilenceTime(true, start24, stop24);
				}
				catch (Exception){
					// we get here if the user has blanks in the box; no error is shown
				}
			}
			else 
			{
				// passing zeroes for times
				Preferences.Instance.SetSilenceTime(false, 0, 0);
			}
		}

		private void SelectNextControl(KeyEventArgs e, Control parent, Control current) 
		{
			if (parent != null && current != null) 
			{
				// Key value 38 moves focus to the previous tab stop and 40 to the next, and the
				// key is marked handled; other keys pass through untouched.
				if (e.KeyValue == 38) 
				{
					parent.SelectNextControl(current,false,true,true,true);
					e.Handled=true;
				}
				else if (e.KeyValue == 40) 
				{
					parent.SelectNextControl(current,true,true,true,true);
					e.Handled=true;
				}
			}
		}

		private void onDoneMenuClicked(object sender, EventArgs e)
		{
			Save();
			// Set only on Done and only after Save; the Cancel path closes without touching it.
			Preferences.Instance.SettingsChanged = true;
			Close();
		}

		private void onResize(object sender, EventArgs e)
		{
			// A resize that arrives after the controls are disposed is ignored.
			try 
			{
				// Each combo stretches to the client width minus its left edge and a 2-pixel
				// margin; at the designed width of 240 with left 84, that is 154.
				forecastUpdateCombo.Size = new Size(this.ClientSize.Width - forecastUpdateCombo.Left - 2, forecastUpdateCombo.Size.Height);
				alertUpdateCombo.Size = new Size(this.ClientSize.Width - alertUpdateCombo.Left - 2, alertUpdateCombo.Size.Height);
				conditionsUpdateCombo.Size = new Size(this.ClientSize.Width - conditionsUpdateCombo.Left - 2, conditionsUpdateCombo.Size.Height);
				establishConnectionCheckBox.Size = new Size(this.ClientSize.Width - 10, establishConnectionCheckBox.Size.Height);
				updateScheduleCheckbox.Size = new Size(this.ClientSize.Width - 10, updateScheduleCheckbox.Size.Height);
			} 
			catch(ObjectDisposedException) 
			{
			}
		}

		private void updateFilterChecked(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Turns a 24-hour value into a 12-hour value: 13 gives 1, 0 gives 12, and 1 to 12 pass
		/// through unchanged.
		/// </summary>
		private int ConvertTo12hour(int time24Hour)
		{
			int result = time24Hour;
			if (time24Hour > 12) 
			{
				result -= 12;
				if (result == 24) 
				{
					result = 12;
				}
			} 
			else if (time24Hour == 0)
			{
				result = 12;
			}

			return result;
		}

		private int ConvertTo24hour(int time12Hour, string ampm)
		{
			int result = time12Hour;
			// Any marker other than pm, compared case-insensitively, is treated as AM, including
			// blank text.
			if (ampm.ToLower().Equals("pm")) 
			{
				if (time12Hour != 12) 
				{
					result += 12;
				}
			}
			else
			{
				if (time12Hour == 12) 
				{
					result = 0;
				}
			}

			return result;
		}

		/// <summary>
		/// Both hour combos list 1 to 12 as strings, so their text parses straight back in
		/// SaveSilenceTime.
		/// </summary>
		private void LoadSilenceTime()
		{

			stopTimeCombo.Items.Add("1");
			stopTimeCombo.Items.Add("2");
			stopTimeCombo.Items.Add("3");
			stopTimeCombo.Items.Add("4");
			stopTimeCombo.Items.Add("5");
			stopTimeCombo.Items.Add("6");
			stopTimeCombo.Items.Add("7");
			stopTimeCombo.Items.Add("8");
			stopTimeCombo.Items.Add("9");
			stopTimeCombo.Items.Add("10");
			stopTimeCombo.Items.Add("11");
			stopTimeCombo.Items.Add("12");
			
			stopTimeAMPMCombo.Items.Add("AM");
			stopTimeAMPMCombo.Items.Add("PM");

			startTimeCombo.Items.Add("1");
			startTimeCombo.Items.Add("2");
			startTimeCombo.Items.Add("3");
			startTimeCombo.Items.Add("4");
			startTimeCombo.Items.Add("5");
			startTimeCombo.Items.Add("6");
			startTimeCombo.Items.Add("7");
			startTimeCombo.Items.Add("8");
			startTimeCombo.Items.Add("9");
			startTimeCombo.Items.Add("10");
			startTimeCombo.Items.Add("11");
			startTimeCombo.Items.Add("12");

			startTimeAMPMCombo.Items.Add("AM");
			startTimeAMPMCombo.Items.Add("PM");

			updateScheduleCheckbox.Checked = Preferences.Instance.UseUpdateSchedule;
			string startAMPM = "AM";
			int start = Preferences.Instance.UpdateSilenceStart;
			// The marker must be decided before ConvertTo12hour, which loses which half of the day
			// it is: 15 shows as 3 PM, 0 as 12 AM and 12 as 12 PM.
			if (start >= 12)
			{
				startAMPM = "PM";
			}

			start = ConvertTo12hour(start);
			// Text is set rather than SelectedItem, and SaveSilenceTime reads Text back.
			startTimeCombo.Text = start.ToString();
			startTimeAMPMCombo.Text = startAMPM;

			string stopAMPM = "AM";
			int stop = Preferences.Instance.UpdateSilenceStop;
			if (stop >= 12)
			{
				stopAMPM = "PM";
			}

			stop = ConvertTo12hour(stop);
			stopTimeCombo.Text = stop.ToString();
			stopTimeAMPMCombo.Text = stopAMPM;
		}

		private void onCancel(object sender, EventArgs e)
		{
			// Closes without Save, so no preference changes.
			Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.forecastLabel = new System.Windows.Forms.Label();
			this.establishConnectionCheckBox = new System.Windows.Forms.CheckBox();
			this.alertsLabel = new System.Windows.Forms.Label();
			this.conditionsLabel = new System.Windows.Forms.Label();
			this.mainLabel = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.andLabel = new System.Windows.Forms.Label();
			this.updateScheduleCheckbox = new System.Windows.Forms.CheckBox();
			this.startTimeAMPMCombo = new CustomComboBox();
			this.startTimeCombo = new CustomComboBox();
			this.stopTimeAMPMCombo = new CustomComboBox();
			this.stopTimeCombo = new CustomComboBox();
			this.forecastUpdateCombo = new CustomComboBox();
			this.conditionsUpdateCombo = new CustomComboBox();
			this.alertUpdateCombo = new CustomComboBox();
			this.SuspendLayout();
			// 
			// forecastLabel
			// 
			this.forecastLabel.ForeColor = Color.Black;
			this.forecastLabel.Location = new System.Drawing.Point(4, 34);
			this.forecastLabel.Name = "forecastLabel";
			this.forecastLabel.Size = new System.Drawing.Size(74, 20);
			this.forecastLabel.Text = "Forecast:";
			// 
			// establishConnectionCheckBox
			// 
			this.establishConnectionCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.establishConnectionCheckBox.ForeColor = Color.Black;
			this.establishConnectionCheckBox.Location = new System.Drawing.Point(7, 138);
			this.establishConnectionCheckBox.Name = "establishConnectionCheckBox";
			this.establishConnectionCheckBox.Size = new System.Drawing.Size(179, 20);
			this.establishConnectionCheckBox.TabIndex = 4;
			this.establishConnectionCheckBox.Text = "Establish Connection";
			// 
			// alertsLabel
			// 
			this.alertsLabel.ForeColor = Color.Black;
			this.alertsLabel.Location = new System.Drawing.Point(4, 103);
			this.alertsLabel.Name = "alertsLabel";
			this.alertsLabel.Size = new System.Drawing.Size(74, 20);
			this.alertsLabel.Text = "Alerts:";
			// 
			// conditionsLabel
			// 
			this.conditionsLabel.ForeColor = Color.Black;
			this.conditionsLabel.Location = new System.Drawing.Point(4, 66);
			this.conditionsLabel.Name = "conditionsLabel";
			this.conditionsLabel.Size = new System.Drawing.Size(74, 26);
			this.conditionsLabel.Text = "Conditions:";
			// 
			// mainLabel
			// 
			this.mainLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.mainLabel.ForeColor = System.Drawing.Color.RoyalBlue;
			this.mainLabel.Location = new System.Drawing.Point(0, 4);
			this.mainLabel.Name = "mainLabel";
			this.mainLabel.Size = new System.Drawing.Size(176, 20);
			this.mainLabel.Text = "Weather Data Updates";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Done";
			this.menuItem1.Click += new System.EventHandler(this.onDoneMenuClicked);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Cancel";
			this.menuItem2.Click += new System.EventHandler(this.onCancel);
			// 
			// andLabel
			// 
			this.andLabel.ForeColor = Color.Black;
			this.andLabel.Location = new System.Drawing.Point(73, 219);
			this.andLabel.Name = "andLabel";
			this.andLabel.Size = new System.Drawing.Size(53, 20);
			this.andLabel.Text = "and";
			// 
			// updateScheduleCheckbox
			// 
			this.updateScheduleCheckbox.ForeColor = Color.Black;
			this.updateScheduleCheckbox.Location = new System.Drawing.Point(7, 167);
			this.updateScheduleCheckbox.Name = "updateScheduleCheckbox";
			this.updateScheduleCheckbox.Size = new System.Drawing.Size(230, 20);
			this.updateScheduleCheckbox.TabIndex = 5;
			this.updateScheduleCheckbox.Text = "Don\'t Auto Update Between:";
			this.updateScheduleCheckbox.CheckStateChanged += new System.EventHandler(this.updateFilterChecked);
			// 
			// startTimeAMPMCombo
			// 
			this.startTimeAMPMCombo.Location = new System.Drawing.Point(96, 190);
			this.startTimeAMPMCombo.Name = "startTimeAMPMCombo";
			this.startTimeAMPMCombo.Size = new System.Drawing.Size(61, 26);
			this.startTimeAMPMCombo.TabIndex = 7;
			// 
			// startTimeCombo
			// 
			this.startTimeCombo.Location = new System.Drawing.Point(29, 190);
			this.startTimeCombo.Name = "startTimeCombo";
			this.startTimeCombo.Size = new System.Drawing.Size(61, 26);
			this.startTimeCombo.TabIndex = 6;
			// 
			// stopTimeAMPMCombo
			// 
			this.stopTimeAMPMCombo.Location = new System.Drawing.Point(96, 239);
			this.stopTimeAMPMCombo.Name = "stopTimeAMPMCombo";
			this.stopTimeAMPMCombo.Size = new System.Drawing.Size(61, 26);
			this.stopTimeAMPMCombo.TabIndex = 9;
			// 
			// stopTimeCombo
			// 
			this.stopTimeCombo.Location = new System.Drawing.Point(29, 239);
			this.stopTimeCombo.Name = "stopTimeCombo";
			this.stopTimeCombo.Size = new System.Drawing.Size(61, 26);
			this.stopTimeCombo.TabIndex = 8;
			// 
			// forecastUpdateCombo
			// 
			this.forecastUpdateCombo.Location = new System.Drawing.Point(84, 34);
			this.forecastUpdateCombo.Name = "forecastUpdateCombo";
			this.forecastUpdateCombo.Size = new System.Drawing.Size(75, 22);
			this.forecastUpdateCombo.TabIndex = 1;
			// 
			// conditionsUpdateCombo
			// 
			this.conditionsUpdateCombo.Location = new System.Drawing.Point(84, 66);
			this.conditionsUpdateCombo.Name = "conditionsUpdateCombo";
			this.conditionsUpdateCombo.Size = new System.Drawing.Size(75, 22);
			this.conditionsUpdateCombo.TabIndex = 2;
			// 
			// alertUpdateCombo
			// 
			this.alertUpdateCombo.Location = new System.Drawing.Point(84, 100);
			this.alertUpdateCombo.Name = "alertUpdateCombo";
			this.alertUpdateCombo.Size = new System.Drawing.Size(75, 22);
			this.alertUpdateCombo.TabIndex = 3;
			// 
			// DataUpdatesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.startTimeAMPMCombo);
			this.Controls.Add(this.startTimeCombo);
			this.Controls.Add(this.stopTimeAMPMCombo);
			this.Controls.Add(this.stopTimeCombo);
			this.Controls.Add(this.updateScheduleCheckbox);
			this.Controls.Add(this.andLabel);
			this.Controls.Add(this.forecastLabel);
			this.Controls.Add(this.establishConnectionCheckBox);
			this.Controls.Add(this.alertsLabel);
			this.Controls.Add(this.conditionsLabel);
			this.Controls.Add(this.mainLabel);
			this.Controls.Add(this.forecastUpdateCombo);
			this.Controls.Add(this.conditionsUpdateCombo);
			this.Controls.Add(this.alertUpdateCombo);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "DataUpdatesForm";
			this.Text = "WeatherBug";
			this.Resize += new System.EventHandler(this.onResize);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
