/*
 * A base form that holds a hidden animation control, centres it in the client area and recentres
 * it on every resize. Derived forms call StartAnimation and StopAnimation around long-running
 * work, as CitySelectionForm does around its station request.
 */
using System;
using BELLATIA.UI.Controls;
using System.Drawing;

namespace BELLATIA.UI.Forms
{
	public class AnimatedForm : BaseForm
	{
		private const int imageWidth = 36;
		private const int imageHeight = 34;
		private int xAnimationPt;
		private int yAnimationPt;

		private AnimateCtl animCtl = new AnimateCtl();

		#region Constructor

		public AnimatedForm()
		{
			animCtl = new AnimateCtl();
			// Loads the frames from a fixed absolute path on the device, so the Bitmap constructor
			// throws if that file is missing.
			animCtl.Bitmap = new Bitmap("\\Program Files\\Direct\\Resources\\TransitionAnimation.jpg");

			// Set the animation location to the center of the control
			SetAnimationLocation();
			animCtl.Visible = false;

			this.Controls.Add(animCtl);

			this.Resize += new EventHandler(OnResize);
		}

		#endregion

		#region Helper Functions

      private void SetAnimationLocation()
        {
         // Centres the 36 by 34 frame: a 240 by 268 client area gives x = 120 - 18 = 102 and y =
         // 134 - 17 = 117.
         xAnimationPt = this.ClientSize.Width / 2 - imageWidth / 2;
         yAnimationPt = this.ClientSize.Height / 2 - imageHeight / 2;
         animCtl.Location = new System.Drawing.Point(xAnimationPt, yAnimationPt);
        }
      #endregion

		#region Overrides
		protected override void  OnResize(object sender, EventArgs e)
        {
			SetAnimationLocation();
        }
		#endregion

		#region Public Methods
      public void StartAnimation()
        {
         animCtl.StartAnimation(imageWidth, 100, -1);
        }

      public void StopAnimation()
      {
		  animCtl.StopAnimation();
      }
      #endregion
   }
}
