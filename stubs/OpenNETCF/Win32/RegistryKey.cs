// Replacement for OpenNETCF's registry key (OpenNETCF.Win32.RegistryKey), which no package
// registry serves. It hands every call on to Microsoft.Win32.Registry, which Mono keeps in files
// (MONO_REGISTRY_PATH moves the machine store). Only the members the program calls are here.
using System;

namespace OpenNETCF.Win32
{
	/// <summary>
	/// Root key handles, as Registry.cs passes them to the RegistryKey constructor.
	/// </summary>
	internal class Win32Apis
	{
		internal class Constants
		{
			public const uint HKEY_CLASSES_ROOT = 0x80000000;
			public const uint HKEY_CURRENT_USER = 0x80000001;
			public const uint HKEY_LOCAL_MACHINE = 0x80000002;
			public const uint HKEY_USERS = 0x80000003;
		}
	}

	/// <summary>
	/// A registry key: one of the four roots, or a subkey opened from one.
	/// </summary>
	public sealed class RegistryKey
	{
		private Microsoft.Win32.RegistryKey key;

		internal RegistryKey(uint handle, string name, bool writable, bool isRoot)
		{
			switch (handle)
			{
				case Win32Apis.Constants.HKEY_CLASSES_ROOT: key = Microsoft.Win32.Registry.ClassesRoot; break;
				case Win32Apis.Constants.HKEY_CURRENT_USER: key = Microsoft.Win32.Registry.CurrentUser; break;
				case Win32Apis.Constants.HKEY_USERS: key = Microsoft.Win32.Registry.Users; break;
				default: key = Microsoft.Win32.Registry.LocalMachine; break;
			}
		}

		private RegistryKey(Microsoft.Win32.RegistryKey key)
		{
			this.key = key;
		}

		/// <summary>
		/// Opens the subkey for writing, creating it when it is missing.
		/// </summary>
		public RegistryKey CreateSubKey(string subkey)
		{
			return new RegistryKey(key.CreateSubKey(subkey));
		}

		public void SetValue(string name, object value)
		{
			key.SetValue(name, value);
		}

		public object GetValue(string name, object defaultValue)
		{
			return key.GetValue(name, defaultValue);
		}

		public void DeleteValue(string name)
		{
			key.DeleteValue(name);
		}

		public void Close()
		{
			key.Close();
		}
	}
}
