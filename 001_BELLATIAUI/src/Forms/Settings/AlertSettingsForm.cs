/*
 * Edits alert notification preferences: whether alerts are enabled, whether they play a sound or
 * vibrate, whether they turn on the display, and, on Pocket PC only, which alert types are active.
 * Alert types appear as a checkbox tree of folders whose leaves carry a type id in Tag. The form
 * turns that tree into and out of a pipe-delimited list of disabled ids kept in the registry. The
 * constructor builds the tree, then the designer controls, then loads the saved values; Done saves
 * everything and flags the settings as changed, while Cancel closes without saving.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace BELLATIA.UI.Forms.Settings
{
	/// <summary>
	/// Summary description for AlertSettingsForm.
	/// </summary>
	public class AlertSettingsForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        /// <summary>
        /// Created only by CreateAlertTree on Pocket PC; on other platforms it stays null, which
        /// onResize checks for.
        /// </summary>
        private System.Windows.Forms.TreeView alertsTree;
        /// <summary>
        /// Heading above alertsTree, likewise created only on Pocket PC.
        /// </summary>
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox alertDisplayCheckbox;
        private System.Windows.Forms.CheckBox alertVibrateCheckbox;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.CheckBox enableAlertsCheckbox;
        private WebService.Http http = new WebService.Http();

		public AlertSettingsForm()
		{
			// Order matters: the tree must exist before LoadAlertPrefs walks its nodes, and the
			// checkboxes LoadAlertPrefs sets exist only after InitializeComponent. Building the
			// tree first also adds it to Controls ahead of the designer controls.
			CreateAlertTree();
			InitializeComponent();
			LoadAlertPrefs();
			//Disable alert popup
			if (PlatformDetection.IsSmartphone())
			{
				// Hiding changes only visibility: the values loaded above are still written back
				// when Done is chosen.
				alertDisplayCheckbox.Visible = false;
				alertVibrateCheckbox.Visible = false;
			}
		}

		private void LoadAlertPrefs()
		{
			// Checkbox states come from the shared Preferences instance, while the tree's states
			// come from the registry.
			enableAlertsCheckbox.Checked = Preferences.Instance.AlertsEnabled;
			alertVibrateCheckbox.Checked = Preferences.Instance.AlertVibrate;
			alertDisplayCheckbox.Checked = Preferences.Instance.AlertTurnOnDisplay;
			//Load alert tree data
			if (PlatformDetection.IsPocketPC())
			{
				// The empty catch below swallows any registry or tree error, leaving the nodes
				// processed so far as set and the rest unchecked.
				try 
				{
					// The stored string lists disabled ids, each enclosed by pipes, such as
					// "|25|181|". A missing value counts as empty, which enables every type.
					String alertTypes = (String)RegService.Load(
						RegService.PluginRegKey,
						RegService.alertTypesProp,
						null);
					if(alertTypes == null)
					{
						alertTypes = "";
					}	
					foreach(TreeNode alertFolder in alertsTree.Nodes)
					{
						bool allEnabled = true;
						foreach(TreeNode alertType in alertFolder.Nodes)
						{
							// Matching "|id|" rather than the bare id keeps id 3 from matching
							// inside 30 or 31. With "|25|181|", Severe Thunderstorm Warning and
							// Tornado Watch stay unchecked and every other leaf is checked.
							if(alertTypes.IndexOf("|" + alertType.Tag + "|") > -1)
							{
								// Leaves start unchecked, so a listed id only has to clear the
								// folder's all-enabled flag.
								allEnabled = false;
							}else{
								alertType.Checked = true;
							}
						}
						if(allEnabled)
						{
							// A folder is checked only when none of its leaves is disabled.
							// Checking it raises AfterCheck, and onAlertChecked then checks all
							// its leaves, which already are.
							alertFolder.Checked = true;
						}
					}
				} 
				catch 
				{
				}
			}
		}


		private void SaveAlertSettings()
		{
			// These values are saved even when their checkboxes are hidden on Smartphone.
			Preferences.Instance.SetAlertsEnabeld(enableAlertsCheckbox.Checked);
			Preferences.Instance.SetAlertVibrate(alertVibrateCheckbox.Checked);
			Preferences.Instance.SetAlertTurnOnDisplay(alertDisplayCheckbox.Checked);
			//Save alert tree data
			if (PlatformDetection.IsPocketPC())
			{
				// The list starts with a pipe and each unchecked leaf appends its id and a pipe.
				// With nothing unchecked the value is just "|"; unchecking only Tornado Warning
				// saves "|26|".
				StringBuilder sb = new StringBuilder("|");
				foreach(TreeNode alertFolder in this.alertsTree.Nodes)
				{
					foreach(TreeNode alertType in alertFolder.Nodes)
					{
						// Only leaf states are stored; folder checkboxes are derived again on
						// load.
						if(!alertType.Checked)
						{
							sb.Append(alertType.Tag + "|");
						}
					}
				}
				RegService.Save(RegService.PluginRegKey, RegService.alertTypesProp, sb.ToString());
			}
		}


		/// <summary>
		/// Handler for the Done menu item wired in InitializeComponent. Settings are written before
		/// the SettingsChanged flag is raised and the form closes.
		/// </summary>
		private void onDoneButtonClicked(object sender, EventArgs e)
		{
			SaveAlertSettings();
			Preferences.Instance.SettingsChanged = true;
			this.Close();
		}


		/// <summary>
		/// Moves focus among parent's tab-stop controls, including nested ones, and wraps at either
		/// end. Key value 38 selects the previous control and 40 the next, and both mark the key
		/// handled; other keys or a null parent or control do nothing.
		/// </summary>
		private void SelectNextControl(KeyEventArgs e, Control parent, Control current)
		{
			
			if(parent!=null && current!=null)
			{
				if (e.KeyValue == 38)
				{
					parent.SelectNextControl(current, false,true, true,true);
					e.Handled = true;
				}
				else if (e.KeyValue == 40)
				{
					parent.SelectNextControl(current, true,true, true,true);
					e.Handled = true;
				}	
			}
    
		}

		/// <summary>
		/// Copies a folder's check state to each of its leaves, so checking or clearing a folder
		/// does the same to every type in it. Each leaf change raises AfterCheck again, but a leaf
		/// has no children, so the loop ends there.
		/// </summary>
		private void onAlertChecked(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			foreach(TreeNode alertNode in e.Node.Nodes)
			{
				alertNode.Checked = e.Node.Checked;
			}
		}

		/// <summary>
		/// Closes without saving, so the registry and Preferences keep their previous values.
		/// </summary>
		private void onCancel(object sender, EventArgs e)
		{
			this.Close();
		}

		private void CreateAlertTree()
		{
			// On other platforms neither the tree nor its heading is created, and later code
			// guards on the same platform check or on null.
			if (PlatformDetection.IsPocketPC())
			{
				alertsTree = new TreeView();
				// CheckBoxes puts a box on every node, folders included, which is what lets
				// onAlertChecked act on a whole folder.
				alertsTree.CheckBoxes = true;
				alertsTree.Indent = 20;
				// Starting position only; onResize restacks the heading and tree below the display
				// checkbox.
				alertsTree.Location = new System.Drawing.Point(8, 86);
				alertsTree.Name = "alertsTree";

				// Eight folders, each holding its alert-type leaves; only the leaves get a Tag, so
				// only they take part in saving.
				System.Windows.Forms.TreeNode severeFolder = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode flashFloodWarnNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode thunderstormWarnNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode severeStatementNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode thunderstormWatchNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode tornadoWarnNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode tornadoWatchNode = new System.Windows.Forms.TreeNode();

				System.Windows.Forms.TreeNode nonPrecipitationFolder = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode airQualityNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode dustStormWarnNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode nonPrecipitationAdvisoryNode = new System.Windows.Forms.TreeNode();

				System.Windows.Forms.TreeNode civilEmergencyFolder = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode avalancheWatchNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode avalancheWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode childAbductionEmergencyNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode civilDangerWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode civilEmergencyMessageNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode evacuationImmediateNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode hazardousMaterialsWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode localAreaEmergencyNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode lawEnforcementWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode nuclearPowerPlantWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode radiologicalHazardWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode shelterInPlaceWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode telephoneOutageEmergencyNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode volcanoWarningNode = new System.Windows.Forms.TreeNode();

				System.Windows.Forms.TreeNode coastalFolder = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode coastalFloodWatchNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode coastalFloodStatementNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode coastalFloodWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode lakeShoreWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode tsunamiWatchWarningNode = new System.Windows.Forms.TreeNode();

				System.Windows.Forms.TreeNode tropicalFolder = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode extremeWindWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode hurricaneLocalStatementNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode tropicalStormWatchNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode tropicalStormWarningNode = new System.Windows.Forms.TreeNode();

				System.Windows.Forms.TreeNode floodFolder = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode flashFloodWatchNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode flashFloodStatementNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode flashFloodWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode floodStatementNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode floodWarningNode = new System.Windows.Forms.TreeNode();

				System.Windows.Forms.TreeNode winterFolder = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode winterStormWatchNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode winterStormWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode winterWeatherAdvisoryNode = new System.Windows.Forms.TreeNode();

				System.Windows.Forms.TreeNode fireFolder = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode fireWarningNode = new System.Windows.Forms.TreeNode();
				System.Windows.Forms.TreeNode redFlagWarningNode = new System.Windows.Forms.TreeNode();

				// Each leaf's Tag is the id string written to the disabled list, and Text is its
				// visible label.
				flashFloodWarnNode.Tag = "3";
				flashFloodWarnNode.Text = "Flash Flood Warning";
				thunderstormWarnNode.Tag = "25";
				thunderstormWarnNode.Text = "Severe Thunderstorm Warning";
				severeStatementNode.Tag = "37";
				severeStatementNode.Text = "Severe Weather Statement";
				thunderstormWatchNode.Tag = "182";
				thunderstormWatchNode.Text = "Severe Thunderstorm Watch";
				tornadoWarnNode.Tag = "26";
				tornadoWarnNode.Text = "Tornado Warning";
				tornadoWatchNode.Tag = "181";
				tornadoWatchNode.Text = "Tornado Watch";
				severeFolder.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																					flashFloodWarnNode,
																					thunderstormWarnNode,
																					severeStatementNode,
																					thunderstormWatchNode,
																					tornadoWarnNode,
																					tornadoWatchNode});
				severeFolder.Text = "Severe";
				airQualityNode.Tag = "104";
				airQualityNode.Text = "Air Quality Alert";
				dustStormWarnNode.Tag = "103";
				dustStormWarnNode.Text = "Dust Storm Warning";
				nonPrecipitationAdvisoryNode.Tag = "101";
				nonPrecipitationAdvisoryNode.Text = "Non Precipitation Advisory";
				nonPrecipitationFolder.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																							  airQualityNode,
																							  dustStormWarnNode,
																							  nonPrecipitationAdvisoryNode});
				nonPrecipitationFolder.Text = "Non Precipitation";
				avalancheWatchNode.Tag = "301";
				avalancheWatchNode.Text = "Avalanche Watch";
				avalancheWarningNode.Tag = "302";
				avalancheWarningNode.Text = "Avalanche Warning";
				childAbductionEmergencyNode.Tag = "303";
				childAbductionEmergencyNode.Text = "Child Abduction Emergency";
				civilDangerWarningNode.Tag = "304";
				civilDangerWarningNode.Text = "Civil Danger Warning";
				civilEmergencyMessageNode.Tag = "180";
				civilEmergencyMessageNode.Text = "Civil Emergency Message";
				evacuationImmediateNode.Tag = "306";
				evacuationImmediateNode.Text = "Evacuation Immediate";
				hazardousMaterialsWarningNode.Tag = "308";
				hazardousMaterialsWarningNode.Text = "Hazardous Materials Warning";
				localAreaEmergencyNode.Tag = "310";
				localAreaEmergencyNode.Text = "Local Area Emergency";
				lawEnforcementWarningNode.Tag = "309";
				lawEnforcementWarningNode.Text = "Law Enforcement Warning";
				nuclearPowerPlantWarningNode.Tag = "312";
				nuclearPowerPlantWarningNode.Text = "Nuclear Power Plant Warning";
				radiologicalHazardWarningNode.Tag = "313";
				radiologicalHazardWarningNode.Text = "Radiological Hazard Warning";
				shelterInPlaceWarningNode.Tag = "314";
				shelterInPlaceWarningNode.Text = "Shelter In Place Warning";
				telephoneOutageEmergencyNode.Tag = "311";
				telephoneOutageEmergencyNode.Text = "911 Telephone Outage Emergency";
				volcanoWarningNode.Tag = "315";
				volcanoWarningNode.Text = "Volcano Warning";
				civilEmergencyFolder.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																							avalancheWatchNode,
																							avalancheWarningNode,
																							childAbductionEmergencyNode,
																							civilDangerWarningNode,
																							civilEmergencyMessageNode,
																							evacuationImmediateNode,
																							hazardousMaterialsWarningNode,
																							localAreaEmergencyNode,
																							lawEnforcementWarningNode,
																							nuclearPowerPlantWarningNode,
																							radiologicalHazardWarningNode,
																							shelterInPlaceWarningNode,
																							telephoneOutageEmergencyNode,
																							volcanoWarningNode});
				civilEmergencyFolder.Text = "Civil Emergency";
				coastalFloodWatchNode.Tag = "28";
				coastalFloodWatchNode.Text = "Coastal Flood Watch";
				coastalFloodStatementNode.Tag = "29";
				coastalFloodStatementNode.Text = "Coastal Flood Statement";
				coastalFloodWarningNode.Tag = "2";
				coastalFloodWarningNode.Text = "Coastal Flood Warning";
				lakeShoreWarningNode.Tag = "22";
				lakeShoreWarningNode.Text = "Lakeshore Warning Statement";
				tsunamiWatchWarningNode.Tag = "27";
				tsunamiWatchWarningNode.Text = "Tsunami Watch / Warning";
				coastalFolder.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																					 coastalFloodWatchNode,
																					 coastalFloodStatementNode,
																					 coastalFloodWarningNode,
																					 lakeShoreWarningNode,
																					 tsunamiWatchWarningNode});
				coastalFolder.Text = "Coastal";
				extremeWindWarningNode.Tag = "281";
				extremeWindWarningNode.Text = "Extreme Wind Warning";
				hurricaneLocalStatementNode.Tag = "33";
				hurricaneLocalStatementNode.Text = "Hurricane Local Statement";
				tropicalStormWatchNode.Tag = "287";
				tropicalStormWatchNode.Text = "Tropical Storm Watch";
				tropicalStormWarningNode.Tag = "286";
				tropicalStormWarningNode.Text = "Tropical Storm Warning";
				tropicalFolder.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																					  extremeWindWarningNode,
																					  hurricaneLocalStatementNode,
																					  tropicalStormWatchNode,
																					  tropicalStormWarningNode});
				tropicalFolder.Text = "Tropical";
				flashFloodWatchNode.Tag = "30";
				flashFloodWatchNode.Text = "Flash Flood Watch";
				flashFloodStatementNode.Tag = "31";
				flashFloodStatementNode.Text = "Flash Flood Statement";
				// This leaf has the same id, 3, as Flash Flood Warning under Severe. On load both
				// take the same state, and on save either one being unchecked disables id 3; if
				// both are unchecked the id is listed twice, which the load check still matches.
				flashFloodWarningNode.Tag = "3";
				flashFloodWarningNode.Text = "Flash Flood Warning";
				floodStatementNode.Tag = "32";
				floodStatementNode.Text = "Flood Statement";
				floodWarningNode.Tag = "21";
				floodWarningNode.Text = "Flood Warning";
				floodFolder.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				   flashFloodWatchNode,
																				   flashFloodStatementNode,
																				   flashFloodWarningNode,
																				   floodStatementNode,
																				   floodWarningNode});
				floodFolder.Text = "Flood";
				winterStormWatchNode.Tag = "122";
				winterStormWatchNode.Text = "Winter Storm Watch";
				winterStormWarningNode.Tag = "81";
				winterStormWarningNode.Text = "Winter Storm Warning";
				winterWeatherAdvisoryNode.Tag = "183";
				winterWeatherAdvisoryNode.Text = "Winter Weather Advisory";
				winterFolder.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																					winterStormWatchNode,
																					winterStormWarningNode,
																					winterWeatherAdvisoryNode});
				winterFolder.Text = "Winter";
				fireWarningNode.Tag = "307";
				fireWarningNode.Text = "Fire Warning";
				redFlagWarningNode.Tag = "105";
				redFlagWarningNode.Text = "Red Flag Warning";
				fireFolder.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				  fireWarningNode,
																				  redFlagWarningNode});
				fireFolder.Text = "Fire";
				// Folder order here sets both the display order and the order in which
				// SaveAlertSettings writes ids.
				alertsTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				  severeFolder,
																				  nonPrecipitationFolder,
																				  civilEmergencyFolder,
																				  coastalFolder,
																				  tropicalFolder,
																				  floodFolder,
																				  winterFolder,
																				  fireFolder});
				alertsTree.Size = new System.Drawing.Size(225, 139);
				alertsTree.TabIndex = 3;
				// The handler is attached after the nodes are built, so building them raises no
				// check events, but the changes made by LoadAlertPrefs do.
				alertsTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.onAlertChecked);
				// Added to Controls before InitializeComponent runs, so the tree and heading come
				// before the designer-made controls in the collection.
				this.Controls.Add(alertsTree);
				label7 = new Label();
				// The heading sets its own font and colour rather than taking the form's.
				label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
				label7.ForeColor = System.Drawing.Color.RoyalBlue;
				label7.Location = new System.Drawing.Point(7, 63);
				label7.Name = "label7";
				label7.Size = new System.Drawing.Size(226, 20);
				label7.Text = "Active Alert Types:";				
				this.Controls.Add(label7);
			}
		}

		private void onResize(object sender, System.EventArgs e)
		{
			// An ObjectDisposedException from touching the controls is caught and ignored, and the
			// layout stays as it was.
			try
			{
				// Each checkbox stretches to the right edge of the client area: with a client
				// width of 240 and a Left of 6, its width becomes 234.
				enableAlertsCheckbox.Size = new Size(this.ClientSize.Width - enableAlertsCheckbox.Left, enableAlertsCheckbox.Size.Height);
				alertVibrateCheckbox.Size = new Size(this.ClientSize.Width - alertVibrateCheckbox.Left, alertVibrateCheckbox.Size.Height);
				alertDisplayCheckbox.Size = new Size(this.ClientSize.Width - alertDisplayCheckbox.Left, alertDisplayCheckbox.Size.Height);
				if ((this.label7 != null) && (this.alertsTree != null))
				{
					// Stacks the heading 5 pixels below the display checkbox and the tree 5 pixels
					// below the heading. This runs only when both exist, that is on Pocket PC.
					label7.Location = new Point(label7.Left, alertDisplayCheckbox.Bottom+5);
					alertsTree.Location = new Point(alertsTree.Left, label7.Bottom+5);
				}
			}
			catch(ObjectDisposedException)
			{

			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is disposed only on an explicit Dispose; base.Dispose runs
			// in both cases.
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
            this.alertDisplayCheckbox = new System.Windows.Forms.CheckBox();
            this.alertVibrateCheckbox = new System.Windows.Forms.CheckBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.enableAlertsCheckbox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // alertDisplayCheckbox
            // 
            this.alertDisplayCheckbox.ForeColor = System.Drawing.Color.Black;
            this.alertDisplayCheckbox.Location = new System.Drawing.Point(6, 65);
            this.alertDisplayCheckbox.Name = "alertDisplayCheckbox";
            this.alertDisplayCheckbox.Size = new System.Drawing.Size(204, 20);
            this.alertDisplayCheckbox.TabIndex = 2;
            this.alertDisplayCheckbox.Text = "Turn on Display for Alert";
            // 
            // alertVibrateCheckbox
            // 
            this.alertVibrateCheckbox.ForeColor = System.Drawing.Color.Black;
            this.alertVibrateCheckbox.Location = new System.Drawing.Point(6, 39);
            this.alertVibrateCheckbox.Name = "alertVibrateCheckbox";
            this.alertVibrateCheckbox.Size = new System.Drawing.Size(204, 20);
            this.alertVibrateCheckbox.TabIndex = 1;
            this.alertVibrateCheckbox.Text = "Play Sound/Vibrate for Alert";
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Done";
            this.menuItem1.Click += new System.EventHandler(this.onDoneButtonClicked);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Cancel";
            this.menuItem2.Click += new System.EventHandler(this.onCancel);
            // 
            // enableAlertsCheckbox
            // 
            this.enableAlertsCheckbox.ForeColor = System.Drawing.Color.Black;
            this.enableAlertsCheckbox.Location = new System.Drawing.Point(6, 13);
            this.enableAlertsCheckbox.Name = "enableAlertsCheckbox";
            this.enableAlertsCheckbox.Size = new System.Drawing.Size(170, 20);
            this.enableAlertsCheckbox.TabIndex = 3;
            this.enableAlertsCheckbox.Text = "Enable Alert Notifications";
            // 
            // AlertSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.enableAlertsCheckbox);
            this.Controls.Add(this.alertDisplayCheckbox);
            this.Controls.Add(this.alertVibrateCheckbox);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "AlertSettingsForm";
            this.Text = "WeatherBug";
            this.Resize += new System.EventHandler(this.onResize);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
