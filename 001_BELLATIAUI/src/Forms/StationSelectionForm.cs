/*
 * Lists the stations passed to the constructor and lets the user pick one. Each Station becomes a
 * list item whose Tag holds the station and whose text is its name, and the first item is
 * preselected. Pressing Next and selecting an item in the list both run onNextMenuClicked, which
 * reads the Station back out of the Tag, stores it and closes with OK. Cancel closes with Station
 * left unset, so the caller must check the dialog result before reading Station.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using BELLATIA.WebService;

using BELLATIA.UI.Controls;

namespace BELLATIA.UI.Forms
{
  /// <summary>
  /// Lets the user pick one weather station from a list.
  /// </summary>
  public class StationSelectionForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// The list from the caller; when it is null or empty, PopulateList adds nothing.
    /// </summary>
    private ArrayList stations;
    private Station   station;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.MainMenu mainMenu1;
    private BELLATIA.UI.Controls.OwnerDrawnListBox stationList;
    private System.Windows.Forms.MenuItem menuItem1;
    private System.Windows.Forms.MenuItem menuItem2;

    private System.Windows.Forms.Label label1;

    public Station Station
    {
      get { return station; }
    }

    private WebService.Http http = new Http();

    #region "Constructors"
    
    public StationSelectionForm(ArrayList stations)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      this.stations = stations;

      PopulateList();
      // The handler is attached after PopulateList, so any ItemSelected raised while the list is
      // being filled or preselected cannot reach onNextMenuClicked and close the form early.
      this.stationList.ItemSelected += new EventHandler(this.stationList_ItemSelected);
    }

    #endregion

    #region data processing

    private void PopulateList()
    {
      if(stations != null && stations.Count > 0)
      {
        StationListItem tempItem;
        // The foreach casts every element to Station, so an element of any other type throws
        // InvalidCastException.
        foreach (Station tempStation in stations)
        {
          tempItem = new StationListItem(false);
          tempItem.Tag = tempStation;
          tempItem.Text = tempStation.Name;
          stationList.AddItem(tempItem);
        }
        // Preselecting the first station means Next works at once, without the user first touching
        // the list.
        stationList.SelectedIndex = 0;
        stationList.ResetScrollbar();
      }
    }
    
    #endregion
    
    #region "Event Handlers"
    
    private void onNextMenuClicked(object sender, System.EventArgs e)
    {
      object selItem = stationList.GetSelectedItem();
      // Only a CustomListItem carries a Station in its Tag. No selection, or any other item, closes
      // the form without a result.
      if(selItem != null
        && selItem is CustomListItem)
      {
        CustomListItem customItem = (CustomListItem) selItem;
        // The Tag was filled with a Station in PopulateList, so this cast gets back the object
        // that was listed.
        station = (Station) customItem.Tag;
        this.DialogResult = DialogResult.OK;
      }
    
      // The form closes whether or not a station was taken; DialogResult is OK only when one was.
      Close();
    }
    
    private void stationList_ItemSelected(object sender, System.EventArgs e)
    {
      // A selection in the list is treated like pressing Next, so both take the same path to a
      // result.
      onNextMenuClicked(stationList, new EventArgs());
    }

    private void onCancelMenuClicked(object sender, System.EventArgs e)
    {
      Close();
    }
    
    private void onResize(object sender, System.EventArgs e)
    {
      try
      {
        // The heading spans the full width at the top, and the list fills the space beneath it.
        // With a client area of 169 by 173 and a heading 20 high, the list is 169 by 153 and
        // starts at 20.
        label1.Size = new Size(ClientSize.Width, label1.Size.Height);
        label1.Left = 0; label1.Top = 0;

        stationList.Size = new Size(ClientSize.Width, ClientSize.Height - label1.Size.Height);
        stationList.Left = 0; stationList.Top = label1.Bottom;
      }
      catch(ObjectDisposedException)
      {
      }
    }
    #endregion
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
		/// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.menuItem2 = new System.Windows.Forms.MenuItem();
      this.stationList = new BELLATIA.UI.Controls.OwnerDrawnListBox();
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
      // stationList
      // 
      this.stationList.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
      this.stationList.Location = new System.Drawing.Point(0, 26);
      this.stationList.Name = "stationList";
      this.stationList.Size = new System.Drawing.Size(240, 242);
      this.stationList.TabIndex = 1;
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      this.label1.ForeColor = System.Drawing.Color.Navy;
      this.label1.Location = new System.Drawing.Point(0, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(234, 20);
      this.label1.Text = "Select a Weather Station:";
      // 
      // StationSelectionForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(169, 173);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.stationList);
      this.Menu = this.mainMenu1;
      this.Name = "StationSelectionForm";
      this.Text = "WeatherBug";
      this.Resize += new System.EventHandler(this.onResize);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
