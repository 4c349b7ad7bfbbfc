using OpenNETCF.Win32;

namespace OpenNETCF.Win32
{
	/// <summary>
	/// Represents a registry
	/// </summary>
	public sealed class Registry
	{
		/// <summary>
		/// Contains information about the CE registration on the machine
		/// </summary>
		public static readonly RegistryKey LocalMachine = 
			new RegistryKey(Win32Apis.Constants.HKEY_LOCAL_MACHINE, "HKEY_LOCAL_MACHINE", true, true);

		/// <summary>
		/// Contains user preferences and application state
		/// </summary>
		public static readonly RegistryKey CurrentUser = 
			new RegistryKey(Win32Apis.Constants.HKEY_CURRENT_USER, "HKEY_CURRENT_USER", true, true);

		/// <summary>
		/// Contains information about object registration
		/// </summary>
		public static readonly RegistryKey ClassesRoot = 
			new RegistryKey(Win32Apis.Constants.HKEY_CLASSES_ROOT, "HKEY_CLASSES_ROOT", true, true);

		/// <summary>
		/// Contains default user configuration
		/// </summary>
		public static readonly RegistryKey Users = 
			new RegistryKey(Win32Apis.Constants.HKEY_USERS, "HKEY_USERS", true, true);

	}
}
