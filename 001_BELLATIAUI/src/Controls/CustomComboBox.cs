/*
 * A combo box that, while its list is closed, turns the Up and Down arrow keys into moves to the
 * previous or next control instead of changes to the selection. It asks the native control whether
 * the list is open by sending a Win32 combo box message through SendMessage. Every other key, and
 * every key pressed while the list is open, goes to the base handler.
 */
using System;
using System.Windows.Forms;
namespace BELLATIA.UI.Controls
{
    class CustomComboBox : ComboBox
    {
        /// <summary>
        /// Win32 combo box message identifiers; the code here sends only GETDROPPEDSTATE.
        /// </summary>
        public enum CB
            : int
        {
            GETEDITSEL = 0x0140,
            LIMITTEXT = 0x0141,
            SETEDITSEL = 0x0142,
            ADDSTRING = 0x0143,
            DELETESTRING = 0x0144,
            GETCOUNT = 0x0146,
            GETCURSEL = 0x0147,
            GETLBTEXT = 0x0148,
            GETLBTEXTLEN = 0x0149,
            INSERTSTRING = 0x014A,
            RESETCONTENT = 0x014B,
            FINDSTRING = 0x014C,
            SELECTSTRING = 0x014D,
            SETCURSEL = 0x014E,
            SHOWDROPDOWN = 0x014F,
            GETITEMDATA = 0x0150,
            SETITEMDATA = 0x0151,
            GETDROPPEDCONTROLRECT = 0x0152,
            SETITEMHEIGHT = 0x0153,
            GETITEMHEIGHT = 0x0154,
            SETEXTENDEDUI = 0x0155,
            GETEXTENDEDUI = 0x0156,
            GETDROPPEDSTATE = 0x0157,
            FINDSTRINGEXACT = 0x0158,
            SETLOCALE = 0x0159,
            GETLOCALE = 0x015A,
            GETTOPINDEX = 0x015b,
            SETTOPINDEX = 0x015c,
            GETHORIZONTALEXTENT = 0x015d,
            SETHORIZONTALEXTENT = 0x015e,
            GETDROPPEDWIDTH = 0x015f,
            SETDROPPEDWIDTH = 0x0160,
            INITSTORAGE = 0x0161,
        }
        public CustomComboBox()
            : base()
        {
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only a closed list redirects the arrows, so an open list keeps its normal
            // item-by-item navigation.
            if (!DroppedDown)
            {
               if (e.KeyValue == (int)Keys.Up)
               {
                  // Steps backwards through tab stops, including those in nested containers, and
                  // wraps from the first control to the last. Setting Handled keeps the base class
                  // from also changing the selection.
                  Parent.SelectNextControl(this, false, true, true, true);
                  e.Handled = true;
                  return;
               }
               else if (e.KeyValue == (int)Keys.Down)
               {
                  Parent.SelectNextControl(this, true, true, true, true);
                  e.Handled = true;
                  return;
               }
            }
            base.OnKeyDown(e);
        }
        public bool DroppedDown
        {
            get {
                // A nonzero reply means the list part is currently dropped down.
                return (Win32.SendMessage (Handle, (int) CB.GETDROPPEDSTATE, 0, 0) != IntPtr.Zero); }
        }
    }
}
