using System;
using System.Runtime.InteropServices;
using System.Text;

namespace BELLATIA.UI
{
  /// <summary>
  /// Messenger provides convenience methods for sending window messages to the BELLATIA Today screen plugin.
  /// </summary>
  public class Messenger
  {
    /// <summary> 
    /// Retrieves a handle to a window that has the specified relationship (Z order or owner) to the specified window.
    /// </summary>
    [DllImport("coredll.dll", EntryPoint="GetWindow")]
    public static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);
    /// <summary>
    /// Values for the uCmd argument of GetWindow.
    /// </summary>
    public const int GW_HWNDFIRST = 0;
    public const int GW_HWNDNEXT = 2;
    public const int GW_CHILD = 5;

    /// <summary>
    /// The FindWindow function retrieves the handle to the top-level window whose class name 
    /// and window name match the specified strings. This function does not search child windows. 
    /// This function does not perform a case-sensitive search. 
    /// </summary>
    [DllImport("coredll", EntryPoint="FindWindow")]
    public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
    
    [DllImport("coredll.dll", EntryPoint="SendMessage")]
    public static extern uint SendMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam);
    public const int WM_USER = 0x0400;
    /// <summary>
    /// These IDs must match the ones the plugin handles. For example, WM_USER + 5001 = 1024 + 5001
    /// = 6025.
    /// </summary>
    public const int WM_LOCATION_CHANGED	= (WM_USER+5001);
    public const int WM_UNITS_CHANGED	= (WM_USER+5002);
    public const int WM_SHOW_FORECAST	= (WM_USER+5009);
    public const int WM_SHOW_ALERTS = (WM_USER+5016);
    public const int WM_SHOW_RADAR = (WM_USER+5017);
    public const int WM_SHOW_CONDITIONS = (WM_USER+5012);
    public const int WM_SHOW_FORECAST_DETAILS = (WM_USER+5018);
    public const int WM_FULL_APP_READY = (WM_USER+5051);
    public const int WM_SETTINGS_CHANGED = (WM_USER+5052);

    [DllImport("coredll", EntryPoint="PostMessage")]
    public static extern int PostMessage(IntPtr window, int message, int wparam, int lparam);
    
    public const string desktopWindowClass = "DesktopExplorerWindow";
    public const string desktopWindowName = "Desktop";
    
    public const string pluginWindowClass = "BELLATIA_C++_RECEIVER_WINDOW";
    
    /// <summary>
    /// sends a message to the Today screen plugin
    /// </summary>
    public static void SendMessageToTodayPlugin(int message)
    {
      // A null window name matches any name, so only the class is compared.
      IntPtr desktopHWND = Messenger.FindWindow(desktopWindowClass, null);
      if(desktopHWND.ToInt32() != 0)
      {
        IntPtr pluginHWND = Messenger.FindChildWindow(desktopHWND, pluginWindowClass);
        if(pluginHWND.ToInt32() != 0)
        {
          // PostMessage returns without waiting for the plugin. wParam and lParam are always zero,
          // so only the message ID carries meaning. If either window is missing, nothing is sent
          // and no error is raised.
          Messenger.PostMessage(pluginHWND, message, 0, 0);
          return;
        }
      }
    }
    
    /// <summary>
    /// finds the first window handle with the given class name in the hierarchy of windows below the rootHwnd window.
    /// </summary>
    /// <returns>handle to the window, or IntPtr.Zero if none was found</returns>
    public static IntPtr FindChildWindow(IntPtr rootHwnd, string className)
    {
      // A zero handle ends the recursion.
      if(rootHwnd.ToInt32() == 0){return IntPtr.Zero;}

      string rootClassName = Messenger.GetWindowClassName(rootHwnd);
      // The root is checked before its children. The search is depth first, and the first match
      // wins.
      if(className.CompareTo(rootClassName) == 0){return rootHwnd;}

      // Starts at the first child, then walks its siblings, searching the whole subtree under each
      // in turn.
      for(IntPtr childHwnd = GetWindow(rootHwnd, GW_CHILD);
      childHwnd.ToInt32() != 0;
      childHwnd = GetWindow(childHwnd, GW_HWNDNEXT))
      {
        IntPtr searchHwnd = FindChildWindow(childHwnd, className);
        if(searchHwnd.ToInt32() != 0)
        {
          return searchHwnd;
        }
      }
      return IntPtr.Zero; //we didn't find it
    }

    [DllImport("coredll.dll", EntryPoint="GetClassName")]
    public static extern System.IntPtr GetClassName(IntPtr hWnd, StringBuilder s, int maxCount);

    
    /// <summary>
    /// GetClassName returns an empty string if it fails.
    /// </summary>
    public static string GetWindowClassName(IntPtr hwnd)
    {
      //specifies the number of characters allocated to the buffer
      StringBuilder buf = new StringBuilder(256);
      // The return value is ignored. On failure the buffer stays empty, and names longer than the
      // buffer are cut off.
      Messenger.GetClassName(hwnd, buf, buf.Capacity);
      return buf.ToString();
    }
  }
}
