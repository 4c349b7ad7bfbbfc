/*
 * Settings screen for measurement units, where details are opened, and, on Pocket PC, Today plugin
 * and taskbar display and the temperature notification bubble style. The constructor checks once
 * whether the full application exists, builds the controls, fills them from the Preferences
 * singleton and hides those that do not apply. LoadPrefs and SavePrefs mirror each other: each
 * combo index maps to preference values in one direction and back in the other, so item order in
 * both must match. Done saves, flags SettingsChanged and closes, while Cancel just closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BELLATIA.UI.Controls;

namespace BELLATIA.UI.Forms.Settings
{
	public class GeneralPrefsForm : BaseForm
	{
		private MainMenu mainMenu1;
		private System.Windows.Forms.Label tempNotifStyleLabel;
		private System.Windows.Forms.Label displayOptionsLabel;
		private System.Windows.Forms.Label unitsLabel;
		private CustomComboBox tempNotifStyleCombo;
		private CustomComboBox displayOptionsCombo;
		private CustomComboBox unitsCombo;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private BELLATIA.UI.Controls.CustomComboBox showDetailsInCombo;
		private System.Windows.Forms.Label showDetailsInLabel;
		/// <summary>
		/// Set once in the constructor before LoadPrefs runs. LoadPrefs and SavePrefs both skip the
		/// details combo when it is false.
		/// </summary>
		private bool fullAppExists;
		#region Windows Form Designer generated code
		/// <summary>
		/// Only lays out controls and wires the Done, Cancel and Resize handlers; item lists and
		/// selections come from LoadPrefs.
		/// </summary>
		private void InitializeComponent()
		{
			this.tempNotifStyleLabel = new System.Windows.Forms.Label();
			this.displayOptionsLabel = new System.Windows.Forms.Label();
			this.unitsLabel = new System.Windows.Forms.Label();
			this.tempNotifStyleCombo = new CustomComboBox();
			this.displayOptionsCombo = new CustomComboBox();
			this.unitsCombo = new CustomComboBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.showDetailsInCombo = new CustomComboBox();
			this.showDetailsInLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// tempNotifStyleLabel
			// 
			this.tempNotifStyleLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.tempNotifStyleLabel.ForeColor = System.Drawing.Color.DarkBlue;
			this.tempNotifStyleLabel.Location = new System.Drawing.Point(12, 108);
			this.tempNotifStyleLabel.Name = "tempNotifStyleLabel";
			this.tempNotifStyleLabel.Size = new System.Drawing.Size(207, 20);
			this.tempNotifStyleLabel.Text = "Temperature Notification Style:";
			// 
			// displayOptionsLabel
			// 
			this.displayOptionsLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.displayOptionsLabel.ForeColor = System.Drawing.Color.DarkBlue;
			this.displayOptionsLabel.Location = new System.Drawing.Point(12, 56);
			this.displayOptionsLabel.Name = "displayOptionsLabel";
			this.displayOptionsLabel.Size = new System.Drawing.Size(207, 20);
			this.displayOptionsLabel.Text = "Display Options:";
			// 
			// unitsLabel
			// 
			this.unitsLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.unitsLabel.ForeColor = System.Drawing.Color.DarkBlue;
			this.unitsLabel.Location = new System.Drawing.Point(12, 4);
			this.unitsLabel.Name = "unitsLabel";
			this.unitsLabel.Size = new System.Drawing.Size(207, 20);
			this.unitsLabel.Text = "Units:";
			// 
			// tempNotifStyleCombo
			// 
			this.tempNotifStyleCombo.Location = new System.Drawing.Point(12, 131);
			this.tempNotifStyleCombo.Name = "tempNotifStyleCombo";
			this.tempNotifStyleCombo.Size = new System.Drawing.Size(207, 26);
			this.tempNotifStyleCombo.TabIndex = 3;
			// 
			// displayOptionsCombo
			// 
			this.displayOptionsCombo.Location = new System.Drawing.Point(12, 79);
			this.displayOptionsCombo.Name = "displayOptionsCombo";
			this.displayOptionsCombo.Size = new System.Drawing.Size(207, 26);
			this.displayOptionsCombo.TabIndex = 2;
			// 
			// unitsCombo
			// 
			this.unitsCombo.Location = new System.Drawing.Point(12, 27);
			this.unitsCombo.Name = "unitsCombo";
			this.unitsCombo.Size = new System.Drawing.Size(207, 26);
			this.unitsCombo.TabIndex = 1;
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
			// showDetailsInCombo
			// 
			this.showDetailsInCombo.Location = new System.Drawing.Point(12, 183);
			this.showDetailsInCombo.Name = "showDetailsInCombo";
			this.showDetailsInCombo.Size = new System.Drawing.Size(207, 26);
			this.showDetailsInCombo.TabIndex = 4;
			// 
			// showDetailsInLabel
			// 
			this.showDetailsInLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.showDetailsInLabel.ForeColor = System.Drawing.Color.DarkBlue;
			this.showDetailsInLabel.Location = new System.Drawing.Point(12, 160);
			this.showDetailsInLabel.Name = "showDetailsInLabel";
			this.showDetailsInLabel.Size = new System.Drawing.Size(207, 20);
			this.showDetailsInLabel.Text = "Show Details in:";
			// 
			// GeneralPrefsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.unitsLabel);
			this.Controls.Add(this.unitsCombo);
			this.Controls.Add(this.showDetailsInLabel);
			this.Controls.Add(this.showDetailsInCombo);
			this.Controls.Add(this.tempNotifStyleLabel);
			this.Controls.Add(this.displayOptionsLabel);
			this.Controls.Add(this.displayOptionsCombo);
			this.Controls.Add(this.tempNotifStyleCombo);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "GeneralPrefsForm";
			this.Text = "WeatherBug";
			this.Resize += new System.EventHandler(this.onResize);
			this.ResumeLayout(false);
		}
		#endregion

		public GeneralPrefsForm()
		{
			fullAppExists = Utils.WeatherBugAppExists();
			InitializeComponent();
			LoadPrefs();
			//make sure we only show this stuff in pocket pc
			if (PlatformDetection.IsSmartphone()) 
			{
				// On Smartphone this hides the display and notification controls, which LoadPrefs
				// fills only on Pocket PC.
				tempNotifStyleLabel.Visible = false;
				displayOptionsLabel.Visible = false;
				displayOptionsCombo.Visible = false;
				tempNotifStyleCombo.Visible = false;
			}

			if (!fullAppExists) 
			{
				showDetailsInCombo.Visible = false;
				showDetailsInLabel.Visible = false;
			}
		}

		private void LoadPrefs()
		{
			unitsCombo.Items.Add("English");
			unitsCombo.Items.Add("Metric");
			// The stored units value is used directly as the index, so 0 shows English and 1 shows
			// Metric.
			unitsCombo.SelectedIndex = Preferences.Instance.Units;

			if (fullAppExists)
			{
				showDetailsInCombo.Items.Add("WeatherBug Website");
				showDetailsInCombo.Items.Add("WeatherBug Application");
				// Index 1 means the full application and index 0 the website; SavePrefs reads the
				// same indices back.
				if (Preferences.Instance.ShowDetailsInFullApp) 
				{
					showDetailsInCombo.SelectedIndex = 1;
				}
				else 
				{
					showDetailsInCombo.SelectedIndex = 0;
				}
			}

			//todays plugin settings, only on pocketpc
			if (PlatformDetection.IsPocketPC()) 
			{
				displayOptionsCombo.Items.Add("Show All");
				displayOptionsCombo.Items.Add("Show Today Plugin Only");
				displayOptionsCombo.Items.Add("Show Temp in Taskbar Only");
			
				bool tempInPlugin = Preferences.Instance.ShowTodayPlugin;
				bool tempInTaskbar = Preferences.Instance.ShowTempInTaskbar;
				// With both shown, Show All is selected; with the plugin only, index 1. Taskbar
				// only and neither both select index 2.
				if (tempInPlugin && tempInTaskbar) 
				{
					displayOptionsCombo.SelectedIndex = 0;
				}
				else if (tempInPlugin)
				{
					displayOptionsCombo.SelectedIndex = 1;
				}
				else
				{
					displayOptionsCombo.SelectedIndex = 2;
				}

				tempNotifStyleCombo.Items.Add("Bubble with Softkey");
				tempNotifStyleCombo.Items.Add("Bubble without Softkey");

				string bubbleStyle = Preferences.Instance.BubbleStyle;
				// Only a match with oem2BubbleClassID selects the without-softkey entry; any other
				// stored style shows as with softkey.
				if (bubbleStyle.Equals(Preferences.oem2BubbleClassID)) 
				{
					tempNotifStyleCombo.SelectedIndex = 1;
				}
				else 
				{
					tempNotifStyleCombo.SelectedIndex = 0;
				}
			}
		}

		private void SavePrefs()
		{
			Preferences.Instance.SetUnits(unitsCombo.SelectedIndex);
			if (fullAppExists)
			{
				if (showDetailsInCombo.SelectedIndex == 1) 
				{
					Preferences.Instance.SetShowDetailsInFullApp(true);
				}
				else 
				{
					Preferences.Instance.SetShowDetailsInFullApp(false);
				}
			}

			//pocketpc only
			if (PlatformDetection.IsPocketPC()) 
			{
				// Reverses the mapping in LoadPrefs. Any index other than 0 or 1, including -1 for
				// no selection, saves taskbar only.
				if (displayOptionsCombo.SelectedIndex==0)
				{
					Preferences.Instance.SetPluginVisibility(true);
					Preferences.Instance.SetTempVisibility(true);
				}
				else if (displayOptionsCombo.SelectedIndex==1)
				{
					Preferences.Instance.SetPluginVisibility(true);
					Preferences.Instance.SetTempVisibility(false);
				}
				else 
				{
					Preferences.Instance.SetTempVisibility(true);
					Preferences.Instance.SetPluginVisibility(false);
				}

				// This is compared against the literal labels added in LoadPrefs, so the two must
				// stay identical for a choice to be saved. With no selection, the style is left as
				// it was.
				string bubbleString = (string)this.tempNotifStyleCombo.SelectedItem;
				if (bubbleString != null) 
				{
					if (bubbleString.Equals("Bubble with Softkey")) 
					{
						Preferences.Instance.SetBubbleStyle(Preferences.defaultBubbleClassID);
					}
					else if (bubbleString.Equals("Bubble without Softkey")) 
					{
						Preferences.Instance.SetBubbleStyle(Preferences.oem2BubbleClassID);
					}
				}
			}
		}

		private void SelectNextControl(KeyEventArgs e, Control parent, Control current) 
		{
			if (parent != null && current != null) 
			{
				if (e.KeyValue == 38) 
				{
					// Key value 38 moves focus backward and 40 forward through tab stops, and the
					// key is marked handled; other keys are left alone.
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
			SavePrefs();
			// Set only after SavePrefs has written the values; Cancel closes without saving or
			// setting it.
			Preferences.Instance.SettingsChanged = true;
			Close();
		}

		private void onCancel(object sender, EventArgs e)
		{
			Close();
		}

		private void onResize(object sender, EventArgs e)
		{
			try 
			{
				// Labels sit at left 5 and combos at left 10, each as wide as the client area
				// minus twice its left edge, so both margins match. At width 240, labels are 230
				// wide and combos 220.
				tempNotifStyleLabel.Left = 5;
				tempNotifStyleLabel.Size = new Size(this.ClientSize.Width - (tempNotifStyleLabel.Left * 2), tempNotifStyleLabel.Size.Height);
				tempNotifStyleCombo.Left = 10;
				tempNotifStyleCombo.Size = new Size(this.ClientSize.Width - (tempNotifStyleCombo.Left * 2), tempNotifStyleCombo.Size.Height);
			
				displayOptionsLabel.Left = 5;
				displayOptionsLabel.Size = new Size(this.ClientSize.Width - (displayOptionsLabel.Left * 2), displayOptionsLabel.Size.Height);
				displayOptionsCombo.Left = 10;
				displayOptionsCombo.Size = new Size(this.ClientSize.Width - (displayOptionsCombo.Left * 2), displayOptionsCombo.Size.Height);

				unitsLabel.Left = 5;
				unitsLabel.Size = new Size(this.ClientSize.Width - (unitsLabel.Left*2), unitsLabel.Size.Height);
				unitsCombo.Left  = 10;
				unitsCombo.Size = new Size(this.ClientSize.Width - (unitsCombo.Left*2), unitsCombo.Size.Height);

				showDetailsInLabel.Left = 5;
				showDetailsInLabel.Size = new Size(this.ClientSize.Width - (showDetailsInLabel.Left*2), showDetailsInLabel.Size.Height);
				showDetailsInCombo.Left = 10;
				showDetailsInCombo.Size = new Size(this.ClientSize.Width - (showDetailsInCombo.Left*2), showDetailsInCombo.Size.Height);
			} 
			catch(ObjectDisposedException) 
			{
			}
		}
	}
}
