/*
 * Manages the user's saved weather locations, stored in the registry as serialized stations in
 * values Favorite0 to Favorite19 under RegService.SharedRegKey. Adding a location runs a chain of
 * modal dialogs from city search to station editing and inserts the result at the top. Deleting
 * removes only the list item. The registry is brought in line with the list only when the form
 * closes: items are written back from Favorite0 upward and the leftover values are deleted. The
 * current station is stored separately under Station0.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELLATIA.UI.Controls;
using BELLATIA.UI.Forms;
using BELLATIA.WebService;

namespace BELLATIA.UI
{
	public class MyLocations : BaseForm
	{
		#region Private Members

      private MainMenu parentMenu;
      private MenuItem doneMenu;
      private MenuItem mainMenu;
      private OwnerDrawnListBox locationList;
      private Label label1;
      private MenuItem menuItem1;
      private MenuItem menuItem2;
      private MenuItem menuItem3;
      private MenuItem menuItem4;
      private MenuItem setAsCurrentMenu;

      #region Initialize Component
      private void InitializeComponent()
        {
           this.parentMenu = new System.Windows.Forms.MainMenu();
           this.doneMenu = new System.Windows.Forms.MenuItem();
           this.mainMenu = new System.Windows.Forms.MenuItem();
           this.menuItem1 = new System.Windows.Forms.MenuItem();
           this.menuItem2 = new System.Windows.Forms.MenuItem();
           this.menuItem3 = new System.Windows.Forms.MenuItem();
           this.menuItem4 = new System.Windows.Forms.MenuItem();
           this.setAsCurrentMenu = new System.Windows.Forms.MenuItem();
           this.label1 = new System.Windows.Forms.Label();
           this.locationList = new BELLATIA.UI.Controls.OwnerDrawnListBox();
           this.SuspendLayout();
           // 
           // parentMenu
           // 
           this.parentMenu.MenuItems.Add(this.doneMenu);
           this.parentMenu.MenuItems.Add(this.mainMenu);
           // 
           // doneMenu
           // 
           this.doneMenu.Text = "Done";
           this.doneMenu.Click += new System.EventHandler(this.onDoneClicked);
           // 
           // mainMenu
           // 
           this.mainMenu.MenuItems.Add(this.menuItem1);
           this.mainMenu.MenuItems.Add(this.menuItem2);
           this.mainMenu.MenuItems.Add(this.menuItem3);
           this.mainMenu.MenuItems.Add(this.menuItem4);
           this.mainMenu.MenuItems.Add(this.setAsCurrentMenu);
           this.mainMenu.Text = "Menu";
           this.mainMenu.Popup += new System.EventHandler(this.mainMenu_Popup);
           // 
           // menuItem1
           // 
           this.menuItem1.Text = "Add Location";
           this.menuItem1.Click += new System.EventHandler(this.onAddMenuClicked);
           // 
           // menuItem2
           // 
           this.menuItem2.Text = "-";
           // 
           // menuItem3
           // 
           this.menuItem3.Text = "Edit";
           this.menuItem3.Click += new System.EventHandler(this.onEditMenuClicked);
           // 
           // menuItem4
           // 
           this.menuItem4.Text = "Delete";
           this.menuItem4.Click += new System.EventHandler(this.onDeleteMenuClicked);
           // 
           // setAsCurrentMenu
           // 
           this.setAsCurrentMenu.Text = "Set As Current";
           this.setAsCurrentMenu.Click += new System.EventHandler(this.setAsCurrentMenu_Click);
           // 
           // label1
           // 
           this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
           this.label1.ForeColor = System.Drawing.Color.Black;
           this.label1.Location = new System.Drawing.Point(3, 5);
           this.label1.Name = "label1";
           this.label1.Size = new System.Drawing.Size(143, 23);
           this.label1.Text = "My Locations:";
           // 
           // locationList
           // 
           this.locationList.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
           this.locationList.Location = new System.Drawing.Point(0, 28);
           this.locationList.Name = "locationList";
           this.locationList.Size = new System.Drawing.Size(176, 152);
           this.locationList.TabIndex = 1;
           // 
           // MyLocations
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
           this.AutoScroll = true;
           this.ClientSize = new System.Drawing.Size(240, 268);
           this.Controls.Add(this.label1);
           this.Controls.Add(this.locationList);
           this.Menu = this.parentMenu;
           this.Name = "MyLocations";
           this.Text = "WeatherBug";
           this.Resize += new System.EventHandler(this.onResize);
           this.Closing += new System.ComponentModel.CancelEventHandler(this.onClose);
           this.ResumeLayout(false);

        }
		#endregion
      #endregion

		#region Constructor
      public MyLocations()
        {
         InitializeComponent();
         this.PopulateLocationList();
        }
 		#endregion

		#region Helper Functions
      private void PopulateLocationList()
        {
         locationList.ItemSelected += new EventHandler(this.OnListSelected);
         // Reads the 20 slots in order and skips empty ones, so gaps in the registry vanish and
         // list positions need not match slot numbers.
         for (int i = 0; i < 20; i++)
            {
            string subKey = "Favorite" + i;
            string serializedStation = (string)RegService.Load(RegService.SharedRegKey, subKey, "");
            if (serializedStation != null && serializedStation.Length > 0)
               {
               Station station = new Station(serializedStation);
               StationListItem item = new StationListItem(true);
               item.Text = station.GetLocation();
               item.Tag = station;
               locationList.AddItem(item);
               }
            }

         locationList.SelectedIndex = 0;
        }

      private void onListKeyDown(object sender, KeyEventArgs e)
        {
         // 13 is the Enter key code, so Enter opens the selected station for editing.
         if (e.KeyValue == 13)
            this.OnListSelected(sender, e);
        }

      private void OnListSelected(object sender, EventArgs e)
        {
         this.EditStation(GetSelectedStation());
        }

      /// <summary>
      /// Each step must return OK and give a non-empty result before the next dialog opens.
      /// CitySearch supplies cities, CitySelectionForm turns the chosen city into stations,
      /// StationSelectionForm picks one, and EditStationForm edits it by reference. Cancelling at
      /// any step leaves the list unchanged.
      /// </summary>
      private void AddLocation()
        {
         CitySearch citySearch = new CitySearch();
         if (citySearch.ShowDialog() == DialogResult.OK)
            {
            // Get list of cities
            ArrayList cities = citySearch.Cities;
            if (cities != null)
               {
					ArrayList stations = null;
					CitySelectionForm form = new CitySelectionForm(cities);
					if (form.ShowDialog() == DialogResult.OK)
						stations = form.Stations;

					if (stations != null && stations.Count > 0)
                  {
							StationSelectionForm stationSelect = new StationSelectionForm(stations);
							if (stationSelect.ShowDialog() == DialogResult.OK)
							{
								Station station = stationSelect.Station;
								if (station != null)
								{
									EditStationForm edit = new EditStationForm(ref station);
									if (edit.ShowDialog() == DialogResult.OK)
									{
										// Add to list
										StationListItem listItem = new StationListItem(true);
										listItem.Text = station.GetLocation();
										listItem.Tag = station;
										locationList.InsertItem(0, listItem);
										locationList.SelectedIndex = 0;
										// A newly added location also becomes the current station.
										SetCurrentStation(station);
									}
								}
							}
                  }
               }
            }
        }

      /// <summary>
      /// Writes the list back to the registry. With three stations, Favorite0 to Favorite2 are
      /// rewritten and i ends at 3, so the cleanup loop then deletes Favorite3 to Favorite19.
      /// </summary>
      private void onClose(object sender, CancelEventArgs e)
        {
         Station targetStation = GetSelectedStation();
         int i = 0;
         foreach (CustomListItem item in locationList.Items)
        {
           if (item.Tag is Station)
           {
              Station curStation = (Station)item.Tag;
              if (curStation != null)
              {
                 // Any saved station marks the location as changed, which Program.Main later
                 // reports to the today plugin.
                 Preferences.Instance.LocationChanged = true;
                 RegService.Save(RegService.SharedRegKey, "Favorite" + i, curStation.Serialize());
              }
              // i counts only items whose Tag is a Station, so the written slot numbers stay
              // contiguous.
              i++;
           }
        }

         // Clean
         for ( ; i < 20; i++)
            {
            try
               {
               string serializedStation = (string)RegService.Load(RegService.SharedRegKey, "Favorite" + i, "");
               // Unless Load returns null, deletion is tried for each remaining slot, and any
               // exception, such as from a value that is not there, is swallowed.
               if (serializedStation != null)
					   {
						   OpenNETCF.Win32.RegistryKey regKey = OpenNETCF.Win32.Registry.LocalMachine.CreateSubKey(RegService.SharedRegKey);
						   if (regKey != null)
							   try
								   {
								   regKey.DeleteValue("Favorite" + i);
								   }
							   finally
								   {
								   regKey.Close();
								   }
					   }
               }
            catch(Exception)
               {
               }
            }
        }

      private void onDoneClicked(object sender, EventArgs e)
        {
         this.Close();
        }

      private void onAddMenuClicked(object sender, EventArgs e)
        {
         this.AddLocation();
        }

      private void onDeleteMenuClicked(object sender, EventArgs e)
        {
         if (MessageBox.Show("Are you sure you want to delete this location?", "WeatherBug", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            DeleteStation();
        }

      private void DeleteStation()
        {
         // Removal does not touch the registry; the freed slot is cleared when the form closes.
         // The first remaining item then becomes current.
         if (locationList.SelectedIndex >= 0 && locationList.SelectedIndex < locationList.Items.Count)
            {
            locationList.RemoveAt(locationList.SelectedIndex);
            if (locationList.Items.Count > 0)
               {
               locationList.SelectedIndex = 0;
               this.SetCurrentStation(GetSelectedStation());
               }
            locationList.Refresh();
            }
        }

      private void onEditMenuClicked(object sender, EventArgs e)
        {
         Station station = this.GetSelectedStation();
         this.EditStation(station);
        }

      /// <summary>
      /// Changes the form makes to the Station object held in the item's Tag reach the registry
      /// when this form closes and reserializes every item.
      /// </summary>
      private void EditStation(Station station)
        {
         if (station != null)
            {
            EditStationForm stationForm = new EditStationForm(ref station);
            stationForm.ShowDialog();
            }
        }

      /// <summary>
      /// Returns null when nothing valid is selected or the selected item's Tag is not a Station.
      /// EditStation and SetCurrentStation both ignore null.
      /// </summary>
      private Station GetSelectedStation()
        {
         Station station = null;
         if (locationList.SelectedIndex >= 0 && locationList.SelectedIndex < locationList.Items.Count)
            {
			CustomListItem customListItem = ((CustomListItem)locationList.Items[locationList.SelectedIndex]);
            if (customListItem != null && customListItem.Tag != null)
					 if (customListItem.Tag is Station)
						   station = (Station)customListItem.Tag;
            }
         return station;
        }
      #endregion

		#region Event Callbacks

      /// <summary>
      /// Label across the top and list filling the rest, as in the city list form. A resize that
      /// arrives during teardown is ignored.
      /// </summary>
      private void onResize(object sender, EventArgs e)
        {
         try
            {
            this.label1.Size = new System.Drawing.Size(this.ClientSize.Width, this.label1.Size.Height);
            this.label1.Left = 0;
            this.label1.Top = 0;

            this.locationList.Size = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height - this.label1.Size.Height);
            this.locationList.Left = 0;
            this.locationList.Top = this.label1.Bottom;
            }
         catch (ObjectDisposedException)
            {
            }
        }

      private void mainMenu_Popup(object sender, EventArgs e)
        {
         Station currentStation = this.GetSelectedStation();
        }

      private void setAsCurrentMenu_Click(object sender, EventArgs e)
        {
         this.SetCurrentStation(this.GetSelectedStation());
        }

      /// <summary>
      /// The current station lives in its own Station0 value, apart from the Favorite slots, and is
      /// written at once rather than on close.
      /// </summary>
      private void SetCurrentStation(Station station)
        {
         if (station != null)
            {
            // Set as current
            RegService.Save(RegService.SharedRegKey, "Station0", station.Serialize());
            locationList.Refresh();
            }
        }


		#endregion

		#region Overrides

      protected override void OnShow()
        {
        // An empty list on show opens the add-location flow at once, so a first run begins by
        // choosing a location.
        if (locationList.Items.Count == 0)
           {
           this.AddLocation();
           }
        }
      #endregion
   }
}
