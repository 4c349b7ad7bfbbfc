using System;
using System.Runtime.InteropServices;
using System.Text;

namespace BELLATIA.UI
{
	/// <summary>
	/// Win32 operations
	/// </summary>
	
	internal class Win32 
	{
		/// <summary>
		/// With SetLastError set, the error code can be read with Marshal.GetLastWin32Error after
		/// the call.
		/// </summary>
		[DllImport("coredll.dll", SetLastError = true)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		[DllImport("coredll.dll")]
		public static extern IntPtr GetDC (IntPtr hwnd);

		[DllImport("coredll.dll")]
		public static extern int ReleaseDC (IntPtr hwnd, IntPtr hdc);
	}

	/// <summary>
	/// Device information from the system parameters.
	/// </summary>
	internal class PInvoke
	{
		private const uint SPI_GETPLATFORMTYPE = 257;

		[DllImport("coredll.dll", CharSet = CharSet.Unicode)]
		private static extern bool SystemParametersInfo(uint uiAction, uint uiParam, StringBuilder pvParam, uint fWinIni);

		/// <summary>
		/// The device family as the system names it: "PocketPC" or "SmartPhone".
		/// </summary>
		public static string GetPlatformType()
		{
			StringBuilder platformType = new StringBuilder(64);
			SystemParametersInfo(SPI_GETPLATFORMTYPE, (uint)platformType.Capacity, platformType, 0);
			return platformType.ToString();
		}
	}

	/// <summary>
	/// Used to determine the device family.
	/// </summary>
	internal class PlatformDetection
	{
		/// <summary>
		/// Is this a smart phone device family software
		/// </summary>
		/// <returns>whether or not this is smart phone</returns>
		public static bool IsSmartphone()
		{
			// Exact string match on GetPlatformType; any other platform string makes both checks
			// false.
			return (PInvoke.GetPlatformType() == "SmartPhone");
		}

		/// <summary>
		/// Is this a pocket pc device family software
		/// </summary>
		/// <returns>whether or not this is pocket pc</returns>
		public static bool IsPocketPC()
		{
			return (PInvoke.GetPlatformType() == "PocketPC");
		}
	}
}
