using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELLATIA.UI.Controls
{
	/// <summary>
	/// Plays a filmstrip: Bitmap holds the frames side by side, each frameWidth wide and as tall as
	/// the bitmap, and the control shows one frame at a time.
	/// </summary>
	public class AnimateCtl : Control
	{
		private Bitmap bitmap;
		private Timer timer = new Timer();
		private int frameWidth;
		private int frameCount;
		private int currentFrame;
		private int loopCount;
		private int loopsDone;

		public AnimateCtl()
		{
			timer.Tick += new EventHandler(onTick);
		}

		public Bitmap Bitmap
		{
			get { return bitmap; }
			set { bitmap = value; }
		}

		/// <summary>
		/// Shows the first frame on top and steps to the next every delay milliseconds. The strip
		/// plays loopCount times, or until StopAnimation when loopCount is -1.
		/// </summary>
		public void StartAnimation(int frameWidth, int delay, int loopCount)
		{
			this.frameWidth = frameWidth;
			this.frameCount = bitmap.Width / frameWidth;
			this.loopCount = loopCount;
			currentFrame = 0;
			loopsDone = 0;
			Size = new Size(frameWidth, bitmap.Height);
			Visible = true;
			BringToFront();
			timer.Interval = delay;
			timer.Enabled = true;
			Invalidate();
		}

		public void StopAnimation()
		{
			timer.Enabled = false;
			Visible = false;
		}

		private void onTick(object sender, EventArgs e)
		{
			currentFrame++;
			if (currentFrame >= frameCount)
			{
				currentFrame = 0;
				loopsDone++;
				if (loopCount != -1 && loopsDone >= loopCount)
				{
					StopAnimation();
					return;
				}
			}
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (bitmap != null)
			{
				Rectangle frame = new Rectangle(currentFrame * frameWidth, 0, frameWidth, bitmap.Height);
				e.Graphics.DrawImage(bitmap, 0, 0, frame, GraphicsUnit.Pixel);
			}
		}

		/// <summary>
		/// The frame covers the whole control, so no background is painted under it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
	}
}
