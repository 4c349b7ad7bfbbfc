/*
 * Lets the user pick one city from a list the caller supplies, then downloads that city's weather
 * stations and closes. Choosing an item or pressing Next starts the animation, sets a searching
 * flag and sends a StationRequest. Its completion callback, DownloadComplete, stops the animation,
 * stores the station list and sets DialogResult to OK only when at least one station came back.
 * The caller reads Stations after the dialog returns OK. The form closes after every completed
 * request, whatever its outcome.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELLATIA.UI.Controls;
using BELLATIA.WebService;

namespace BELLATIA.UI.Forms
{
   public class CitySelectionForm : AnimatedForm
	{
		#region Private Members

		private System.ComponentModel.IContainer components;
      private MainMenu mainMenu1;
      private OwnerDrawnListBox cityList;
      private MenuItem menuItem1;
      private MenuItem menuItem2;
      private Label label1;

      private Http http = new Http();
      /// <summary>
      /// True while a station request is outstanding; it blocks a second request from a repeated
      /// Next press or item selection.
      /// </summary>
      private bool searching;
      private ArrayList cities;
      private ArrayList stations;

		#region Dispose
      protected override void Dispose(bool disposing)
        {
         if (disposing && components != null)
            components.Dispose();
         base.Dispose(disposing);
        }
		#endregion

		#region Windows Form Designer generated code
      private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.cityList = new BELLATIA.UI.Controls.OwnerDrawnListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Next";
            this.menuItem1.Click += new System.EventHandler(this.onNextMenuClicked);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Cancel";
            this.menuItem2.Click += new System.EventHandler(this.onCancelMenuClicked);
            // 
            // cityList
            // 
            this.cityList.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.cityList.Location = new System.Drawing.Point(0, 24);
            this.cityList.Name = "cityList";
            this.cityList.Size = new System.Drawing.Size(240, 244);
            this.cityList.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(3, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 20);
            this.label1.Text = "Select a City:";
            // 
            // CitySelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(169, 173);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cityList);
            this.Menu = this.mainMenu1;
            this.Name = "CitySelectionForm";
            this.Text = "WeatherBug";
            this.Resize += new System.EventHandler(this.OnResize);
            this.ResumeLayout(false);

        }
		#endregion
      #endregion

		#region Public Members

      public ArrayList Stations
        {
			get { return this.stations; }
        }

		#endregion

		#region Constructor

      public CitySelectionForm(ArrayList cities)
        {
         InitializeComponent();

			cityList.Parent = this;

         this.cities = cities;
         this.PopulateList();

         cityList.ItemSelected += new EventHandler(this.cityList_ItemSelected);
        }

      #endregion

		#region Helper Functions

      private void PopulateList()
        {
         if (cities != null)
            {
            foreach (City city in cities)
               {
               CustomListItem item = new CustomListItem();
               item.Tag = city;
               item.Text = city.ToString();

               cityList.AddItem(item);
               }

            // Automatically select first item
            cityList.SelectedIndex = 0;

                // With a single city there is nothing to choose, so the request starts straight
                // away from the constructor.
                if (cities.Count == 1)
                    onNextMenuClicked(this, null);
            }
         }

      private void onNextMenuClicked(object sender, EventArgs e)
        {
			if (!this.searching)
            {
            if (cityList.SelectedIndex >= 0 && cityList.SelectedIndex <= cityList.Items.Count)
               {
               object temp = cityList.Items[cityList.SelectedIndex];
               // Only list items that carry a City in their Tag can start a request.
               if (temp != null && temp is CustomListItem && ((CustomListItem)temp).Tag is City)
                  {
						StartAnimation();

                  this.searching = true;

                  StationRequest request =  new StationRequest((City)((CustomListItem)temp).Tag);
                  request.UIListener = this;
                  request.OnRequestComplete = new RequestCompleteHandler(this.DownloadComplete);
						Http.GetRequest(request);
                  }
               }
            }
        }

		/// <summary>
		/// Clears the flag first so that another search can start. A null response, a response that
		/// is not a list, or an empty list leaves DialogResult unset, so the caller sees the dialog
		/// as not accepted.
		/// </summary>
		private void DownloadComplete(Request request)
		{
			this.searching = false;
			StopAnimation();
			if (request != null && request.ResponseObj != null)
			{
				if (request.ResponseObj is ArrayList)
				{
					this.stations = (ArrayList)request.ResponseObj;
					if (stations.Count == 0)
					{
						MessageBox.Show("Unable to find weather station.");
					}
					else
					{
						DialogResult = DialogResult.OK;
					}
				}
			}
			this.Close();
		}

		private void cityList_ItemSelected(object sender, EventArgs e)
        {
         this.onNextMenuClicked(cityList, new EventArgs());
        }
      #endregion

		#region Menu Commands

      private void onCancelMenuClicked(object sender, EventArgs e)
        {
         this.Close();
        }

		#endregion

		#region Event Callbacks

      protected override void OnResize(object sender, EventArgs e)
        {
         // Resize can fire after the child controls are disposed, so that exception is ignored.
         try
            {
            this.label1.Size = new System.Drawing.Size(this.ClientSize.Width, this.label1.Size.Height);
            this.label1.Left = 0;
            this.label1.Top = 0;

            // The label spans the top and the list takes the remaining height. For example, a 240
            // by 268 area with a 20-pixel label leaves a 240 by 248 list. The base call then
            // recentres the animation.
            this.cityList.Size = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height - this.label1.Size.Height);
            this.cityList.Left = 0;
            this.cityList.Top = this.label1.Bottom;
            }
         catch (ObjectDisposedException)
            {
            }

         base.OnResize(sender, e);
        }
		#endregion

	}
}
