/*
 * Shows the top-level settings menu: a list of four section names, each opening its own modal
 * settings form. Selecting a list item and choosing Select both run settingsList_ItemSelected.
 * That method compares the selected item's text with the static strings to decide which form to
 * open. Done ends the application's message loop rather than only closing this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELLATIA.UI.Forms.Settings;
using BELLATIA.UI.Controls;

namespace BELLATIA.UI.Forms
{
	public class MainSettingsForm : BaseForm
	{
      #region Private Members
      private MainMenu mainMenu1;
		private OwnerDrawnListBox settingsList;
		private MenuItem menuItem1;
		private MenuItem selectMenu;

		/// <summary>
		/// These strings serve as both the list captions and the keys that choose which form to
		/// open, so changing one changes both.
		/// </summary>
		static private string myLocationsText			= "My Locations";
		static private string generalSettingsText		= "General Settings";
		static private string dataUpdatesText			= "Data Update Settings";
		static private string alertSettingsText			= "U.S. Alert Settings";

		#region Windows Form Designer generated code
      private void InitializeComponent()
        {
           this.settingsList = new BELLATIA.UI.Controls.OwnerDrawnListBox();
           this.mainMenu1 = new System.Windows.Forms.MainMenu();
           this.menuItem1 = new System.Windows.Forms.MenuItem();
           this.selectMenu = new System.Windows.Forms.MenuItem();
           this.SuspendLayout();
           // 
           // settingsList
           // 
           this.settingsList.Dock = System.Windows.Forms.DockStyle.Fill;
           this.settingsList.Location = new System.Drawing.Point(0, 0);
           this.settingsList.Name = "settingsList";
           this.settingsList.Size = new System.Drawing.Size(176, 180);
           this.settingsList.TabIndex = 0;
           // 
           // mainMenu1
           // 
           this.mainMenu1.MenuItems.Add(this.menuItem1);
           this.mainMenu1.MenuItems.Add(this.selectMenu);
           // 
           // menuItem1
           // 
           this.menuItem1.Text = "Done";
           this.menuItem1.Click += new System.EventHandler(this.onDoneMenuClicked);
           // 
           // selectMenu
           // 
           this.selectMenu.Text = "Select";
           this.selectMenu.Click += new System.EventHandler(this.selectMenu_Click);
           // 
           // MainSettingsForm
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
           this.AutoScroll = true;
           this.ClientSize = new System.Drawing.Size(176, 180);
           this.Controls.Add(this.settingsList);
           this.Menu = this.mainMenu1;
           this.MinimizeBox = false;
           this.Name = "MainSettingsForm";
           this.Text = "WeatherBug";
           this.ResumeLayout(false);
        }
      #endregion
      #endregion
		
		#region Form Constructor

      public MainSettingsForm()
        {
         InitializeComponent();
         this.PopulateSettingsList();
        }
      #endregion

		#region Helper Functions
      private void PopulateSettingsList()
        {
			settingsList.AddItem(new CustomListItem(myLocationsText, null));
			settingsList.AddItem(new CustomListItem(generalSettingsText, null));
			settingsList.AddItem(new CustomListItem(dataUpdatesText, null));
			settingsList.AddItem(new CustomListItem(alertSettingsText, null));
			settingsList.ItemSelected += new EventHandler(settingsList_ItemSelected);
			// The first section starts selected, so Select works before the user moves the
			// highlight.
			settingsList.SelectedIndex = 0;
        }

      private void settingsList_ItemSelected(object sender, EventArgs e)
        {
         CustomListItem customListItem = settingsList.GetSelectedItem();
         if (customListItem != null)
            {
            if (customListItem.Text.Equals(myLocationsText))
               {
               MyLocations form = new MyLocations();
               // Each sub-form is shown modally and disposed when it closes, so every selection
               // builds a fresh instance.
               form.ShowDialog();
               form.Dispose();
               }
            else if (customListItem.Text.Equals(generalSettingsText))
               {
               GeneralPrefsForm settingsForm = new GeneralPrefsForm();
               settingsForm.ShowDialog();
               settingsForm.Dispose();
               }
            else if (customListItem.Text.Equals(dataUpdatesText))
               {
               DataUpdatesForm activityForm = new DataUpdatesForm();
               activityForm.ShowDialog();
               activityForm.Dispose();
               }
            else if (customListItem.Text.Equals(alertSettingsText))
               {
               AlertSettingsForm generalForm = new AlertSettingsForm();
               generalForm.ShowDialog();
               generalForm.Dispose();
               }
            }
        }
      #endregion

		#region Menus

      private void onDoneMenuClicked(object sender, EventArgs e)
        {
         // Application.Exit makes Application.Run in Program.Main return, after which Main sends
         // any change notification.
         Application.Exit();
        }

		private void selectMenu_Click(object sender, EventArgs e)
		{
			settingsList_ItemSelected(settingsList, new EventArgs());
		}
		#endregion

	}
}
