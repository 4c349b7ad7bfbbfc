/*
 * Represents one owner-drawn list row that holds its own text, a tag object and a selection flag,
 * and paints itself into a rectangle the caller supplies. Each constructor measures the row height
 * once against a screen device context through the virtual GetHeight, so a subclass override
 * decides the height at construction.
 */
using System;
using System.Drawing;
using BELLATIA.UI.Drawing;
using System.Drawing.Drawing2D;

namespace BELLATIA.UI.Controls
{
	public class CustomListItem
	{
		public const int FONT_SIZE = 10;
		/// <summary>
		/// Horizontal inset in pixels from the row's left edge to the text; StationListItem uses it
		/// too.
		/// </summary>
		public static int LMARGIN = 6;
		/// <summary>
		/// Stays -1 until GetHeight runs, which both constructors do.
		/// </summary>
		private int height = -1;
		private int width = -1;
		private bool selected = false;
		private String text = "";
		private Object tag = null;
		private static Font font = new Font(FontFamily.GenericSansSerif.Name, FONT_SIZE, FontStyle.Regular);
		private static Font boldFont = new Font(FontFamily.GenericSansSerif.Name, FONT_SIZE, FontStyle.Bold);

		public CustomListItem()
		{
			// GetDC with a zero window handle returns the screen's device context, which gives a
			// Graphics to measure text with before the item sits on any control.
			IntPtr hdc = Win32.GetDC(IntPtr.Zero);
			Graphics g = Graphics.FromHdc(hdc);
			if(g != null)
			{
				Height = GetHeight(g);
				g.Dispose();
			}
			// The Graphics is disposed first, and only then is the screen DC released.
			Win32.ReleaseDC(IntPtr.Zero, hdc);
		}

		public CustomListItem(String text, Object tag) 
		{
			this.Text = text;
			this.Tag = tag;
			
			IntPtr hdc = Win32.GetDC(IntPtr.Zero);
			Graphics g = Graphics.FromHdc(hdc);
			if(g != null)
			{
				this.Height = GetHeight(g);
				g.Dispose();
			}
			Win32.ReleaseDC(IntPtr.Zero, hdc);
		}

		public bool Selected
		{
			get{return selected;}
			set{selected = value;}
		}

		public int Height
		{
			get{return height;}
			set{height = value;}
		}

		public int Width
		{
			get{return width;}
			set{width = value;}
		}

		public String Text
		{
			get{return text;}
			set{text = value;}
		}

		virtual public int GetHeight(Graphics g)
		{
			// Row height is 1.3 times one line of the regular font, truncated: a 16-pixel line
			// gives 20.8, stored as 20.
			Height = (int) (g.MeasureString("A", font).Height * 1.3);
			return Height;
		}

		virtual public void OnPaint(Graphics g, Rectangle rect)
		{
			Color textColor;
			Font f = font;
			if(Selected)
			{
				// Selected rows get the glass fill; unselected rows get no background from this
				// method.
				GradientFill.FillGlass(g, rect, Color.DimGray, Color.DarkBlue, GradientFill.FillDirection.TopToBottom);
				textColor = Color.WhiteSmoke;
				f = boldFont;
			}
			else
			{
				textColor = Color.Black;				
			}	
			
			SolidBrush textBrush = new SolidBrush(textColor);
			// Text starts LMARGIN pixels in from the left, at the row's top edge.
			g.DrawString(Text, f, textBrush, 
				(float) (rect.Left + LMARGIN), 
				(float) rect.Top);
			textBrush.Dispose();

		}

		public Object Tag
		{
			get{return tag;}
			set{this.tag = value;}
		}
	}
}
