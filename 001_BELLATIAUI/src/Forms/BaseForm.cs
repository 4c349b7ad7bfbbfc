/*
 * Base Windows Forms form that turns its first Activated event into a single OnShow call, guarded
 * by the IsShown flag, and records disposal in isDisposed for derived forms.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BELLATIA.UI.Forms
{
	public class BaseForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected bool isDisposed;
		private bool isShown;

		protected override void Dispose( bool disposing )
		{
			// Stores the disposing argument as given, so a later call with false sets isDisposed
			// back to false.
			isDisposed = disposing;
			
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BaseForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Name = "BaseForm";
			this.Activated += new System.EventHandler(this.onActivated);
			this.ResumeLayout(false);

		}
		#endregion

		public bool IsShown
		{
			get { return this.isShown; }
			set { this.isShown = value; }
		}

		public BaseForm() 
		{
			InitializeComponent();
		}

		protected virtual void OnShow()
		{
		}

		protected void onActivated(object sender, System.EventArgs e)
		{
			// Setting IsShown back to false lets OnShow run again on the next activation.
			if (!this.IsShown)
			{
				this.IsShown = true;
				this.OnShow();
			}
		}

		protected virtual void OnResize(object sender, System.EventArgs e)
		{
		}

	}
}
