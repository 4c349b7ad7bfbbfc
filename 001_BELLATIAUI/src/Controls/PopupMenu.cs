using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BELLATIA.UI.Controls
{
  /// <summary>
  /// Shows the first submenu of the active window's menu bar as a popup menu.
  /// </summary>
  internal class PopupMenu 
  {
    #region Unmanaged API

    // The WM_USER constant is used to define the
    // SHMENUBARINFO command.
    const int WM_USER = 0x0400;
    /// <summary>
    /// Sent to the menu bar window to get the handle of the menu it holds: 0x0400 + 402 = 1426.
    /// </summary>
    const int SHCMBM_GETMENU = (WM_USER + 402);

    /// <summary>
    /// TPM_LEFTALIGN flag for creating a context menu.
    /// </summary>
    const int TPM_LEFTALIGN = 0x0000;

    [DllImport("coredll.dll", EntryPoint="TrackPopupMenuEx", SetLastError=true)]
    private extern static int TrackPopupMenu(
      IntPtr hMenu,
      int wFlags,
      int x, 
      int y,
      IntPtr hwnd,
      IntPtr lprc);

    [DllImport("coredll.dll", SetLastError=true)]
    public extern static IntPtr GetActiveWindow();

    [DllImport("aygshell.dll", SetLastError=true)]
    public extern static IntPtr SHFindMenuBar(IntPtr hWindow);

    [DllImport("coredll.dll", SetLastError=true)]
    public extern static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

    [DllImport("coredll.dll", SetLastError=true)]
    public extern static IntPtr GetSubMenu(IntPtr hMenu, int nPos);

    #endregion

    /// <summary>
    /// Each step needs the handle from the step before: active window, then its menu bar, then the
    /// bar's menu, then that menu's first submenu.
    /// </summary>
    private static void Show(int x, int y)
    {
      IntPtr parentHwnd = PopupMenu.GetActiveWindow();
      IntPtr hWndMenu = PopupMenu.SHFindMenuBar(parentHwnd);
      IntPtr contextMenu = (IntPtr)PopupMenu.SendMessage(hWndMenu, SHCMBM_GETMENU, 0, 0);

      // Position 0 is the leftmost submenu of the menu bar.
      IntPtr popupContextMenu = PopupMenu.GetSubMenu(contextMenu, 0);

      // TPM_LEFTALIGN is zero, so no flags are set. Commands chosen from the popup go to the
      // active window, which is passed as owner.
      PopupMenu.TrackPopupMenu(popupContextMenu, TPM_LEFTALIGN, x, y, parentHwnd, System.IntPtr.Zero);
    }
  }
}
