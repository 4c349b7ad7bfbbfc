/*
 * Shows a weather station's name and location and lets the user store a custom name for it. The
 * constructor fills the input with the station's saved name, or with its plain name when none has
 * been saved yet. Save rejects an empty input, writes the text to the stored station's SavedName
 * and closes with OK. Cancel closes without writing anything, and the caller reads the result
 * through Station.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BELLATIA.WebService;

namespace BELLATIA.UI.Forms
{
  /// <summary>
  /// Lets the user give a weather station a saved name.
  /// </summary>
  public class EditStationForm : BaseForm
  {
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuItem1;
    private System.Windows.Forms.MenuItem menuItem2;
    private System.Windows.Forms.TextBox stationNameInput;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label stationNameLabel;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label stationLocationLabel;
    
    /// <summary>
    /// Set once in the constructor; only Save changes it, and only its SavedName.
    /// </summary>
    private Station station;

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
      this.stationNameInput = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.stationNameLabel = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.stationLocationLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.Add(this.menuItem1);
      this.mainMenu1.MenuItems.Add(this.menuItem2);
      // 
      // menuItem1
      // 
      this.menuItem1.Text = "Save";
      this.menuItem1.Click += new System.EventHandler(this.onSaveMenuClicked);
      // 
      // menuItem2
      // 
      this.menuItem2.Text = "Cancel";
      this.menuItem2.Click += new System.EventHandler(this.onCancelMenuClicked);
      // 
      // stationNameInput
      // 
      this.stationNameInput.Location = new System.Drawing.Point(15, 37);
      this.stationNameInput.Name = "stationNameInput";
      this.stationNameInput.Size = new System.Drawing.Size(206, 25);
      this.stationNameInput.TabIndex = 0;
      // 
      // label1
      // 
      this.label1.ForeColor = System.Drawing.Color.Black;
      this.label1.Location = new System.Drawing.Point(12, 14);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(116, 20);
      this.label1.Text = "Name:";
      // 
      // stationNameLabel
      // 
      this.stationNameLabel.ForeColor = System.Drawing.Color.Black;
      this.stationNameLabel.Location = new System.Drawing.Point(15, 91);
      this.stationNameLabel.Name = "stationNameLabel";
      this.stationNameLabel.Size = new System.Drawing.Size(206, 26);
      // 
      // label2
      // 
      this.label2.ForeColor = System.Drawing.Color.Black;
      this.label2.Location = new System.Drawing.Point(15, 65);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(206, 26);
      this.label2.Text = "Weather Station:";
      // 
      // stationLocationLabel
      // 
      this.stationLocationLabel.ForeColor = System.Drawing.Color.Black;
      this.stationLocationLabel.Location = new System.Drawing.Point(15, 117);
      this.stationLocationLabel.Name = "stationLocationLabel";
      this.stationLocationLabel.Size = new System.Drawing.Size(206, 26);
      // 
      // EditStationForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(176, 173);
      this.Controls.Add(this.stationLocationLabel);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.stationNameLabel);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.stationNameInput);
      this.Menu = this.mainMenu1;
      this.Name = "EditStationForm";
      this.Text = "WeatherBug";
      this.Resize += new System.EventHandler(this.onResize);
      this.ResumeLayout(false);

    }
    #endregion

    public Station Station
    {
      get { return station; }
    }

    public EditStationForm(ref Station station)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      this.station = station;
      // SavedName must not be null here, since its Length is read. An empty SavedName means no
      // custom name yet, so the station's Name is offered as the default text.
      if(station.SavedName.Length == 0)
      {
        stationNameInput.Text = station.Name;
      }
      else
      {
        stationNameInput.Text = station.SavedName;
      }
      stationNameLabel.Text = station.Name;
      stationLocationLabel.Text = station.GetLocation();
    }

    private void onSaveMenuClicked(object sender, System.EventArgs e)
    {
      // Only an empty string is refused; a name made only of spaces is saved as typed.
      if(stationNameInput.Text.Length == 0)
      {
        MessageBox.Show("Please enter a name.");
        return;
      }
      station.SavedName = stationNameInput.Text;
      this.DialogResult = DialogResult.OK;
      Close();
    }

    private void onCancelMenuClicked(object sender, System.EventArgs e)
    {
      Close();
    }

    private void onResize(object sender, System.EventArgs e)
    {
      try
      {
      
      // The input is 10 pixels narrower than the client area, centred with 5-pixel margins. The
      // labels start at 5 and are 6 narrower, so with a width of 176 the input is 166 wide and
      // each label 170.
      stationNameInput.Size = new Size((this.ClientSize.Width - 10), stationNameInput.Height);
      stationNameInput.Left = 5;

      label1.Left = 5;
      label1.Width = this.ClientSize.Width - 6;
      
      label2.Left = 5;
      label2.Width = this.ClientSize.Width - 6;

      
      stationNameLabel.Left = 5;
      stationNameLabel.Width = this.ClientSize.Width - 6;
      
      stationLocationLabel.Left = 5;
      stationLocationLabel.Width = this.ClientSize.Width - 6;
      }
      catch(ObjectDisposedException)
      {
      }
    }
  }
}
