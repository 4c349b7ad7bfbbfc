/*
 * Declares the Windows CE GDI GradientFill import from coredll.dll and the two structs it reads:
 * vertices with positions and 16-bit colour channels, and rectangles that index into the vertex
 * array.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BELLATIA.UI.Drawing
{
	public class Gradient 
	{
		/// <summary>
		/// Values 0 and 1 match FillDirection.LeftToRight and TopToBottom, which GradientFill.Fill
		/// casts straight to the mode.
		/// </summary>
		public const int GRADIENT_FILL_RECT_H = 0x00000000;     
		public const int GRADIENT_FILL_RECT_V = 0x00000001;     

		public struct TRIVERTEX
		{
			public TRIVERTEX(int x, int y, Color color) : this(x, y, color.R, color.G, color.B, color.A) {}
			public TRIVERTEX(int x, int y, ushort red, ushort green, ushort blue, ushort alpha)
			{
				this.x = x;
				this.y = y;

				// The API takes 16-bit channels, so each 8-bit component moves to the high byte:
				// 255 becomes 65280.
				Red = (ushort)(red << 8);
				Green = (ushort)(green << 8);
				Blue = (ushort)(blue << 8);
				Alpha = (ushort)(alpha << 8);
			}

			public int x;
			public int y;
			public ushort Red;
			public ushort Green;
			public ushort Blue;   
			public ushort Alpha;   
		}

		public struct GRADIENT_RECT
		{
			/// <summary>
			/// Indices of the top-left and bottom-right vertices within the vertex array.
			/// </summary>
			public GRADIENT_RECT(uint ul, uint lr)
			{
				this.UpperLeft = ul;
				this.LowerRight = lr;
			}
			public uint UpperLeft;   
			public uint LowerRight;
		}


		[DllImport("coredll.dll", SetLastError=true)]
	    public static extern bool GradientFill(
			IntPtr hdc,
			TRIVERTEX[] pVertex,
			UInt32 dwNumVertex,
			GRADIENT_RECT[] pMesh,
			UInt32 dwNumMesh,
			UInt32 dwMode );		
	}



}
