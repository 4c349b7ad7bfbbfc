/*
 * Paints rectangles with a two-colour linear gradient through the native GradientFill call, and
 * builds a glass look from a gradient top half and a solid bottom half.
 */
using System;
using System.Drawing;

namespace BELLATIA.UI.Drawing
{

	public sealed class GradientFill 
	{
		public enum FillDirection
		{
			LeftToRight,
			TopToBottom
		}

		public static void FillGlass(Graphics gr, Rectangle rc, Color startColor, Color endColor, FillDirection fillDir)
		{
			// Both halves use Height / 2. For a 20-pixel row, rows 0–9 get the gradient and rows
			// 10–19 are filled with endColor, the colour the gradient ends in.
			Rectangle topGlassRect = new Rectangle(rc.Left, rc.Top, rc.Width, rc.Height / 2);
			GradientFill.Fill(gr, topGlassRect, startColor, endColor, fillDir);
			
			Rectangle bottomRect = new Rectangle(rc.Left, rc.Top + rc.Height / 2, rc.Width, rc.Height/2);
			Brush b = new SolidBrush(endColor);
			gr.FillRectangle(b, bottomRect);
			b.Dispose();
		}

		public static bool Fill(Graphics gr, Rectangle rc, Color startColor, Color endColor, FillDirection fillDir)
		{
			Gradient.TRIVERTEX[] tvcArray = new Gradient.TRIVERTEX[2];
			tvcArray[0] = new Gradient.TRIVERTEX(rc.X, rc.Y, startColor);
			// The vertices are the rectangle's top-left and bottom-right corners, and the single
			// mesh rectangle joins vertex 0 to vertex 1.
			tvcArray[1] = new Gradient.TRIVERTEX(rc.Right, rc.Bottom, endColor);
			Gradient.GRADIENT_RECT[] gRect = new Gradient.GRADIENT_RECT[1] {new Gradient.GRADIENT_RECT(0, 1)};

			// The HDC must be released before gr is drawn on again. The native call's success flag
			// is returned unchanged.
			IntPtr hDC = gr.GetHdc();
			bool result = Gradient.GradientFill(hDC, tvcArray, (uint)tvcArray.Length, gRect, (uint)gRect.Length, (uint)fillDir);
			gr.ReleaseHdc(hDC);
			return result;
		}
	}
}
