/*
 * A Windows Forms control that holds CustomListItem objects and paints only the rows in view. Each
 * item paints itself into an off-screen bitmap, which is then copied to the screen. A vertical
 * scroll bar carries the view state: its Value is the first visible index, LargeChange is how many
 * whole rows fit, and Maximum is the last index. ResetScrollbar recomputes these after AddItem,
 * InsertItem, RemoveAt, RemoveAll and every resize. Mouse and key input move SelectedIndex and
 * scroll with EnsureVisible, while clicking the selected row again or pressing Enter raises
 * ItemSelected.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace BELLATIA.UI.Controls
{
	public class OwnerDrawnListBox : Control
	{
		public ArrayList Items
		{
			get
			{
				return items;
			}
		}
		
		/// <summary>
		/// Entries are cast to CustomListItem when painting and measuring. Adding through Items
		/// directly skips ResetScrollbar, unlike AddItem and InsertItem.
		/// </summary>
		ArrayList items;
		protected VScrollBar VScrollBar
		{
			get
			{
				return vs;
			}
		}
		VScrollBar vs;
		
		const int SCROLL_WIDTH = 12;
		
		/// <summary>
		/// Stays -1 until OnPaint records a row height.
		/// </summary>
		int itemHeight = -1;
		/// <summary>
		/// -1 means no selection.
		/// </summary>
		int selectedIndex = -1;
				
		public OwnerDrawnListBox()
		{
			vs = new VScrollBar();
			vs.Parent = this;
			vs.Visible = false;
			vs.SmallChange = 1;
			vs.ValueChanged += new EventHandler(ScrollValueChanged);
			items = new ArrayList();
		}
		
		EventHandler itemSelectedHandler;
		
		public event EventHandler ItemSelected
		{
			// Synchronized locks on the instance while a handler is added or removed.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				itemSelectedHandler += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				itemSelectedHandler -= value;
			}
		}
		
		EventHandler selectedIndexChangedHandler;
		
		public event EventHandler SelectedIndexChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				selectedIndexChangedHandler += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				selectedIndexChangedHandler -= value;
			}
		}
		
		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			if(selectedIndexChangedHandler != null)
			{
				selectedIndexChangedHandler(this, e);
			}
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			int priorSelection = this.SelectedIndex;
			// With Value 5, rows 20 high and a click at Y 45, this selects 5 + 45/20 = 7.
			this.SelectedIndex = this.vs.Value + e.Y / this.ItemHeight;
			//handles case where selected item was clicked twice. We still want to fire itemselected handler
			if(priorSelection == SelectedIndex && itemSelectedHandler != null)
			{
				itemSelectedHandler(this, e);
			}
			this.Refresh();
		}
		
		public int SelectedIndex
		{
			get
			{
				return selectedIndex;
			}
			set
			{
				// Raises the event on every assignment, even when the value is unchanged.
				selectedIndex = value;
				if(selectedIndexChangedHandler != null)
				{
					selectedIndexChangedHandler(this, EventArgs.Empty);
				}
			}
		}
		
		public CustomListItem GetSelectedItem()
		{
			CustomListItem selectedItem = null;
			// Gives null when nothing is selected, the index is out of range, or the entry is not
			// a CustomListItem.
			if(SelectedIndex >= 0 && SelectedIndex < this.Items.Count)
			{
				object selectedObject = Items[this.SelectedIndex];
				if(selectedObject is CustomListItem)
				{
					selectedItem = (CustomListItem)selectedObject;
				}
			}
			return selectedItem;
		}
		
		protected void ScrollValueChanged(object o, EventArgs e)
		{
			this.Refresh();
		}
		
		protected virtual int ItemHeight
		{
			get
			{
				return itemHeight;
			}
			set
			{
				itemHeight = value;
			}
		}
		
		public void EnsureVisible(int index)
		{
			// An index outside the list, as Home or End give on an empty list, has no row to show.
			if(index < 0 || index >= items.Count)
			{
				return;
			}
			// A row above the view becomes the top row, and one below becomes the bottom row. With
			// Value 0, DrawCount 5 and index 7, Value becomes 3 and rows 3 to 7 show.
			if(index < vs.Value)
			{
				vs.Value = index;
				Refresh();
			}
			else if(index >= vs.Value + DrawCount)
			{
				vs.Value = index - DrawCount + 1;
				Refresh();
			}
		}//end EnsureVisible
		
		protected override void OnClick(EventArgs e)
		{
			// Taking focus on click lets the list receive the arrow keys afterwards.
			this.Focus();
			base.OnClick (e);
		}
		
		/// <summary>
		/// Up and Down reach OnKeyDown, as on the device, instead of moving the focus.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Down:
					// Maximum is the last index, so Down stops on the last item.
					if(this.SelectedIndex < vs.Maximum)
					{
						EnsureVisible(SelectedIndex = this.SelectedIndex + 1);
						Refresh();
					}
					break;
				case Keys.Up:
					if(this.SelectedIndex > vs.Minimum)
					{
						EnsureVisible(SelectedIndex = this.SelectedIndex - 1);
						Refresh();
					}
					break;
				case Keys.PageDown:
					// With selection 2, DrawCount 4 and Maximum 9, this selects 6. From selection
					// 8 it selects 9.
					SelectedIndex = Math.Min(vs.Maximum, this.SelectedIndex + this.DrawCount);
					EnsureVisible(SelectedIndex);
					Refresh();
					break;
				//scroll up
				case Keys.PageUp:
					SelectedIndex = Math.Max(vs.Minimum, this.SelectedIndex - this.DrawCount);
					EnsureVisible(SelectedIndex);
					Refresh();
					break;
				case Keys.Home:
					SelectedIndex = 0;
					EnsureVisible(SelectedIndex);
					Refresh();
					break;
				case Keys.End:
					// On an empty list this sets -1, which EnsureVisible ignores.
					SelectedIndex = this.items.Count - 1;
					EnsureVisible(SelectedIndex);
					Refresh();
					break;
				case Keys.Enter:
					if(this.itemSelectedHandler != null)
					{
						itemSelectedHandler(this, e);
					}
					break;
				case Keys.Left:
					break;
				case Keys.Right:
					break;
			}//end switch
			// Passes the key on to KeyDown subscribers after the list has handled it.
			base.OnKeyDown(e);
		}//end OnKeyDown
		
		protected int DrawCount
		{
			get
			{
				// Near the end fewer than LargeChange rows remain. With Maximum 9 and LargeChange
				// 4, Value 8 gives 2 rows and Value 2 gives 4.
				if(vs.Value + vs.LargeChange > vs.Maximum)
				{
					return vs.Maximum - vs.Value + 1;
				}
				else
				{
					return vs.LargeChange;
				}
			}
		}
		
		protected override void OnResize(EventArgs e)
		{
			this.ResetScrollbar();
			base.OnResize(e);
		}
		
		public void ResetScrollbar()
		{
			int itemHeight;
			if(this.Items.Count > 0)
			{
				// The first item's height stands for every row.
				itemHeight = ((CustomListItem)this.Items[0]).Height;
			}
			else
			{
				itemHeight = ItemHeight;
			}
			
			int visibleItemCount;
			// A partly visible last row is not counted. With height 100 and rows of 30, this gives
			// 3. Before any row is measured (height -1) nothing counts as visible.
			visibleItemCount = itemHeight > 0 ? this.ClientSize.Height/itemHeight : 0;

			// The scroll bar spans the full height along the right edge.
			this.vs.Bounds = new Rectangle(this.ClientSize.Width - SCROLL_WIDTH, 0, SCROLL_WIDTH, this.ClientSize.Height);

			if(items.Count > visibleItemCount)
			{
				vs.Visible = true;
				// One page scroll moves by the number of whole rows in view.
				vs.LargeChange = visibleItemCount;
			}
			else
			{
				vs.Visible = false;
				// When everything fits, DrawCount covers all items.
				vs.LargeChange = items.Count;
			}
			
			// Maximum is the last item index, so Value + DrawCount - 1 never passes it. With an
			// empty list this is 0, as -1 would also move Minimum and Value to -1.
			vs.Maximum = Math.Max(items.Count - 1, 0);
		}
		
		public void AddItem(CustomListItem item)
		{
			if(item != null)
			{
				Items.Add(item);
				ResetScrollbar();
			}
		}
		
		public void InsertItem(int index, CustomListItem item)
		{
			if(item != null)
			{
				Items.Insert(index, item);
				ResetScrollbar();
			}
		}
		
		public void RemoveAt(int index)
		{
			if(index >= 0 && index < Items.Count)
			{
				items.RemoveAt(index);
				ResetScrollbar();
			}
		}
		
		public void RemoveAll()
		{
			items.Clear();
			// Set through the field, so SelectedIndexChanged is not raised.
			this.selectedIndex = -1;
			ResetScrollbar();
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle originalRectangle = this.ClientRectangle;
			// Leaves a one-pixel frame for the border drawn by OnPaintBackground.
			originalRectangle.Inflate(-1, -1);
			
			Bitmap bmp = new Bitmap(originalRectangle.Width, originalRectangle.Height);
			Graphics tmp = Graphics.FromImage(bmp);

			//draw white background
			SolidBrush background = new SolidBrush(Color.White);
			// Filling the larger client rectangle still covers the whole bitmap.
			tmp.FillRectangle(background, ClientRectangle);
			background.Dispose();
			
			int y = originalRectangle.Top;
			for(int i = this.VScrollBar.Value; i < (this.VScrollBar.Value + this.DrawCount); i++)
			{
				CustomListItem item = (CustomListItem)Items[i];
				int itemHeight = item.Height;
				// Records the height used by mouse hit testing and by ResetScrollbar when the list
				// is empty.
				ItemHeight = itemHeight;
				Rectangle newRect = new Rectangle(originalRectangle.Left, y, originalRectangle.Width, itemHeight);
				// The Selected flag is set before each paint, so the item can draw its highlight.
				if(i == SelectedIndex)
				{
					item.Selected = true;
				}
				else
				{
					item.Selected = false;
				}
				item.OnPaint(tmp, newRect);
				
				y += itemHeight;
			}//end for each visible item

			// Copying the finished bitmap in one call avoids showing rows half drawn.
			e.Graphics.DrawImage(bmp, originalRectangle.Left, originalRectangle.Top);
			tmp.Dispose();
			bmp.Dispose();
			
		}//end onpaint

		/// <summary>
		/// Draws only the border. The white fill is painted into the bitmap in OnPaint.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Pen border = new Pen(Color.Black);
			e.Graphics.DrawRectangle(border, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
			border.Dispose();
		}
	
	}
}
