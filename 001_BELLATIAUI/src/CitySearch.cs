/*
 * Lets the user type a place name, sends it to the web service as a CitySearchRequest, and closes
 * with DialogResult.OK once a non-empty list of cities comes back. Next starts the search and
 * Cancel closes without a result. DownloadComplete is the callback that ends each request: it
 * clears the busy flag, stops the animation, and either reports the failure or hands the list to
 * the caller through Cities.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using BELLATIA.UI.Forms;
using BELLATIA.WebService;

namespace BELLATIA.UI
{
  /// <summary>
  /// Searches for cities matching the text the user enters.
  /// </summary>
  public class CitySearch : AnimatedForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.TextBox searchBox;
    private System.Windows.Forms.MenuItem menuItem1;
    private System.Windows.Forms.MenuItem cancelMenu;

    /// <summary>
    /// Set just before a request is sent and cleared in DownloadComplete, so pressing Next again
    /// while a search is pending sends no second request.
    /// </summary>
    private bool searching;

    private System.Windows.Forms.Label label1;
    /// <summary>
    /// Replaced only when a response object is an ArrayList; the caller reads it through Cities
    /// after the form closes with OK.
    /// </summary>
    private ArrayList cities;
    private Station station;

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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.cancelMenu = new System.Windows.Forms.MenuItem();
      this.searchBox = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.Add(this.menuItem1);
      this.mainMenu1.MenuItems.Add(this.cancelMenu);
      // 
      // menuItem1
      // 
      this.menuItem1.Text = "Next";
      this.menuItem1.Click += new System.EventHandler(this.onNextMenuClicked);
      // 
      // cancelMenu
      // 
      this.cancelMenu.Text = "Cancel";
      this.cancelMenu.Click += new System.EventHandler(this.onCancelMenuClick);
      // 
      // searchBox
      // 
      this.searchBox.Location = new System.Drawing.Point(16, 110);
      this.searchBox.Name = "searchBox";
      this.searchBox.Size = new System.Drawing.Size(140, 26);
      this.searchBox.TabIndex = 0;
      // 
      // label1
      // 
      this.label1.ForeColor = System.Drawing.Color.Black;
      this.label1.Location = new System.Drawing.Point(0, 12);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(156, 95);
      this.label1.Text = "Enter one of the following:\r\n[city]\r\n[U.S. city, state]\r\n[U.S. zipcode]\r\n[city, cou" +
        "ntry]\r\n";
      // 
      // CitySearch
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(176, 180);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.searchBox);
      this.Menu = this.mainMenu1;
      this.Name = "CitySearch";
      this.Text = "WeatherBug";
      this.Resize += new System.EventHandler(this.OnResize);
      this.ResumeLayout(false);
    }

    #region Data members

    public ArrayList Cities
    {
      get {return this.cities;}
    }

    public Station Station
    {
      get { return this.station; }
    }

    private WebService.Http http = new Http();

    #endregion

    #region Constructors

    public CitySearch()
    {
      InitializeComponent();
      this.searchBox.Focus();
    }
    
    #endregion

    #region Events

    private void onNextMenuClicked(object sender, System.EventArgs e)
    {
      Search();
    }

    #endregion
    
    #region Data management

    private void Search()
    {
      // The length check comes before the busy check, so "a" is rejected with a message even while
      // a search is pending, while "NY" goes through.
      if (this.searchBox.Text.Length < 2)
      {
        MessageBox.Show("You must enter at least 2 characters.");
        return;
      }
      if(!searching)
      {
        StartAnimation();
        searching = true;
        // The request carries the typed text, this form as its UI listener and DownloadComplete as
        // the handler that finishes the search.
        CitySearchRequest nextRequest = new CitySearchRequest();
        nextRequest.Parameters = searchBox.Text;
        nextRequest.UIListener = this;
        nextRequest.OnRequestComplete = new RequestCompleteHandler(DownloadComplete);
        Http.GetRequest(nextRequest);
      }
    }

    private void DownloadComplete(Request request)
    {
      // Cleared before anything else so that after a failed search the user can edit the text and
      // press Next again.
      searching = false;
      StopAnimation();
      if(request != null && request.ResponseObj != null
        && request.ResponseObj is ArrayList)
      {
        this.cities = (ArrayList) request.ResponseObj;
      }
      // A null or empty result leaves the form open with a message so another search can be tried.
      if(Cities == null || Cities.Count == 0)
      {
        MessageBox.Show("Unable to find " + searchBox.Text);
        return;
      }
      // Cancel closes without setting DialogResult, so OK is what tells the caller that Cities
      // holds results.
      this.DialogResult = DialogResult.OK;
      Close();
    }

    private void onCancelMenuClick(object sender, System.EventArgs e)
    {
      Close();;
    }
    #endregion

    protected override void OnResize(object sender, System.EventArgs e)
    {
      try
      {
        // Both controls start 5 pixels from the left and are 10 narrower than the client area,
        // leaving 5 pixels on each side. An ObjectDisposedException thrown here is ignored so
        // base.OnResize still runs.
        label1.Size = new Size(ClientSize.Width -10, label1.Size.Height);
        label1.Left = 5;
        
        searchBox.Size = new Size(ClientSize.Width -10, searchBox.Size.Height);
        searchBox.Left = 5;
      }      
      catch(ObjectDisposedException)
      {
      }

      base.OnResize(sender, e);
    }

  }
}
