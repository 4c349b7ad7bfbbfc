/*
 * Tests for the owner-drawn list box, the custom combo box and the animation control. They drive
 * the controls through their protected key, mouse and paint handlers rather than through real
 * input. The list-box tests check where the selection lands and which row is scrolled to the top.
 * The combo-box test checks that Up and Down move focus while the box is closed. The animation
 * test checks placement and timing on a shown CitySearch form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELLATIA.UI.Controls;
using Xunit;

namespace BELLATIA.UI.Tests
{
	public class ControlsTests : ProgramTest
	{
		/// <summary>
		/// The subclass exists only to reach OwnerDrawnListBox's protected scroll bar and its
		/// protected OnKeyDown, OnMouseDown and OnPaint, so tests can call them directly.
		/// </summary>
		private class TestListBox : OwnerDrawnListBox
		{
			public int FirstVisible { get { return VScrollBar.Value; } }

			public void Key(Keys key)
			{
				OnKeyDown(new KeyEventArgs(key));
			}

			public void Press(int y)
			{
				// A single left click at x = 5 and the given y, so the y value alone picks the
				// row.
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 5, y, 0));
			}

			public void PaintAll()
			{
				// Paints into an off-screen bitmap the size of the control; callers only check
				// that painting does not throw.
				using (Bitmap bitmap = new Bitmap(Width, Height))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					OnPaint(new PaintEventArgs(g, ClientRectangle));
				}
			}
		}

		[Fact]
		public void ListBoxKeysMoveTheSelectionAndScroll()
		{
			TestListBox list = new TestListBox();
			list.Size = new Size(120, 100);
			for (int i = 0; i < 30; i++)
			{
				list.AddItem(new CustomListItem("Row " + i, null));
			}
			int rowHeight = ((CustomListItem)list.Items[0]).Height;
			// Rows that fit fully in 100 px. For example, a row height of 20 gives 5, so PageDown
			// from row 0 selects row 5 and scrolls it to the bottom, leaving row 1 at the top.
			int visible = 100 / rowHeight;
			int selected = 0;
			list.ItemSelected += delegate { selected++; };
			list.SelectedIndex = 0;

			list.Key(Keys.Down);
			Assert.Equal(1, list.SelectedIndex);
			list.Key(Keys.Up);
			list.Key(Keys.Up);
			Assert.Equal(0, list.SelectedIndex);
			list.Key(Keys.PageDown);
			Assert.Equal(visible, list.SelectedIndex);
			Assert.Equal(1, list.FirstVisible);
			list.Key(Keys.End);
			Assert.Equal(29, list.SelectedIndex);
			// End selects row 29 and shows it on the bottom row; with 5 visible rows the top row
			// is 25.
			Assert.Equal(30 - visible, list.FirstVisible);
			list.Key(Keys.Down);
			Assert.Equal(29, list.SelectedIndex);
			list.Key(Keys.PageUp);
			Assert.Equal(29 - visible, list.SelectedIndex);
			list.Key(Keys.Home);
			Assert.Equal(0, list.SelectedIndex);
			Assert.Equal(0, list.FirstVisible);
			list.PaintAll();

			// Enter raises ItemSelected. A press on an unselected row only selects it; a second
			// press on the same row raises ItemSelected.
			list.Key(Keys.Enter);
			Assert.Equal(1, selected);
			list.Press(rowHeight + 1);
			Assert.Equal(1, list.SelectedIndex);
			Assert.Equal(1, selected);
			list.Press(rowHeight + 1);
			Assert.Equal(2, selected);
		}

		[Fact]
		public void AnEmptyListOpensPaintsAndTakesItemsLater()
		{
			// Keys and paints on an empty list must not throw, and an item added afterwards still
			// shows from row 0.
			TestListBox list = new TestListBox();
			list.Size = new Size(120, 100);
			list.PaintAll();
			list.Key(Keys.End);
			list.Key(Keys.Home);
			list.Key(Keys.PageDown);
			list.PaintAll();
			list.AddItem(new CustomListItem("Row", null));
			list.SelectedIndex = 0;
			list.PaintAll();
			Assert.Equal(0, list.FirstVisible);
		}

		[Fact]
		public void ComboBoxUpAndDownMoveTheFocusWhileClosed()
		{
			Form form = new Form();
			TextBox before = new TextBox();
			CustomComboBox combo = new CustomComboBox();
			TextBox after = new TextBox();
			form.Controls.AddRange(new Control[] { before, combo, after });
			form.Show();
			combo.Focus();
			// Call reaches the protected handler by name.
			Call(combo, "OnKeyDown", new KeyEventArgs(Keys.Down));
			Assert.True(after.Focused);
			combo.Focus();
			Call(combo, "OnKeyDown", new KeyEventArgs(Keys.Up));
			Assert.True(before.Focused);
			form.Close();
		}

		[Fact]
		public void TheAnimationRunsCentredUntilStopped()
		{
			CitySearch form = new CitySearch();
			form.ClientSize = new Size(240, 268);
			form.Show();
			AnimateCtl animation = Field<AnimateCtl>(form, "animCtl");
			form.StartAnimation();
			Assert.True(animation.Visible);
			// The 36 by 34 animation is centred in the 240 by 268 client area: (240 - 36) / 2 =
			// 102 and (268 - 34) / 2 = 117.
			Assert.Equal(new Rectangle(102, 117, 36, 34), animation.Bounds);
			// Pumps messages for 450 ms so the timer can tick. The loose frame range leaves room
			// for timer jitter.
			DateTime end = DateTime.Now.AddMilliseconds(450);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
			}
			Assert.InRange(Field<int>(animation, "currentFrame"), 2, 9);
			form.StopAnimation();
			Assert.False(animation.Visible);
			form.Close();
		}
	}
}
