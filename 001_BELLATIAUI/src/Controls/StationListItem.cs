/*
 * Paints a two-line list row for a weather station held in Tag: a bold first line with the
 * station's saved name or its name, then a regular line with its location. When saved names are
 * shown, the station whose Id matches the default station stored in the registry under Station0 is
 * marked with a leading asterisk. Row height is sized for two or three text lines, depending on
 * the same flag.
 */
using System;
using System.Drawing;
using BELLATIA.UI.Drawing;
using System.Drawing.Drawing2D;

namespace BELLATIA.UI.Controls
{
	public class StationListItem : CustomListItem
	{
		private bool showSavedName = false;
		private static Font font = new Font(FontFamily.GenericSansSerif.Name, CustomListItem.FONT_SIZE, FontStyle.Regular);
		private static Font boldFont = new Font(FontFamily.GenericSansSerif.Name, CustomListItem.FONT_SIZE, FontStyle.Bold);

		/// <summary>
		/// showSavedName chooses both the first line's text and the height factor in GetHeight.
		/// </summary>
		public StationListItem(bool showSavedName) : base()
		{
			this.showSavedName = showSavedName;
		}

		public override int GetHeight(Graphics g)
		{
			int total;
			// Unlike the base version, this returns the height without storing it in Height. With
			// a 16-pixel line, the factor 3.3 gives 52 and 2.3 gives 36.
			int lineHeight = (int) g.MeasureString("A", font).Height;
			if(showSavedName)
			{   
				total = (int)(lineHeight * 3.3);
			}else
			{
				total = (int)(lineHeight * 2.3);
			}
			return total;
		}

		public override void OnPaint(Graphics g, Rectangle rect)
		{
			// When Tag is not a Station, nothing is drawn, not even the selection background.
			if((Tag != null) && (Tag is WebService.Station))
			{

				WebService.Station defaultStation = null;
				// The default station is read from the registry on every paint. An empty stored
				// string leaves defaultStation null, so no row gets the marker.
				String stationStr = (String)RegService.Load(RegService.SharedRegKey, RegService.station0Prop, "");
				if(stationStr.Length > 0)
				{
					defaultStation = new WebService.Station(stationStr);
				}
				Color textColor;
				int lineHeight = (int) g.MeasureString("A", font).Height;
				WebService.Station s = (WebService.Station) Tag;
				if(Selected)
				{
					GradientFill.FillGlass(g, rect,Color.DimGray, Color.DarkBlue, GradientFill.FillDirection.TopToBottom);
					textColor = Color.White;
				}
				else
				{
					textColor = Color.Black;
				}
				SolidBrush textBrush = new SolidBrush(textColor);

				if(showSavedName)
				{
					String savedName = s.SavedName;
					if((defaultStation != null) && (defaultStation.Id.Equals(((WebService.Station)Tag).Id)))
					{
						savedName = "*  " + savedName;
					}

					g.DrawString(savedName, 
						boldFont, textBrush, 
						(float) (rect.Left + LMARGIN),  
						(float) rect.Top);
					// rect is a value copy, so Offset moves only this local rectangle down one
					// line for the next DrawString.
					rect.Offset(0, lineHeight);
				}else
				{
					g.DrawString(s.Name, 
						boldFont, textBrush, 
						(float) (rect.Left + LMARGIN), 
						(float) rect.Top);
					rect.Offset(0, lineHeight);
				}
				g.DrawString(s.GetLocation(),
					font, textBrush, 
					(float) (rect.Left + LMARGIN), 
					(float) (rect.Top));
				rect.Offset(0, lineHeight);
				textBrush.Dispose();
			}
		}
	}
}
