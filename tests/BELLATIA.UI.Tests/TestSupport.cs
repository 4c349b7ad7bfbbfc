using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BELLATIA.UI;

namespace BELLATIA.UI.Tests
{
	/// <summary>
	/// Every test starts from an empty registry of its own and no pending change.
	/// </summary>
	public abstract class ProgramTest
	{
		static ProgramTest()
		{
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "bellatia-tests-" + Guid.NewGuid()));
		}

		protected ProgramTest()
		{
			Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(RegService.BaseRegKey, false);
			Environment.SetEnvironmentVariable("BELLATIA_PLATFORM", null);
			Preferences.Instance.LocationChanged = false;
			Preferences.Instance.SettingsChanged = false;
		}

		protected static T Field<T>(object target, string name)
		{
			Type type = target.GetType();
			FieldInfo field;
			while ((field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)) == null)
			{
				type = type.BaseType;
			}
			return (T)field.GetValue(target);
		}

		protected static void Click(object form, string menuItem)
		{
			Field<MenuItem>(form, menuItem).PerformClick();
		}

		protected static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
		}

		protected static object Load(string key, string name)
		{
			return RegService.Load(key, name);
		}

		/// <summary>
		/// A saved place as the program writes it, under Favorite{slot}.
		/// </summary>
		protected static string SavePlace(int slot, string id, string savedName)
		{
			string text = "{\"id\":\"" + id + "\",\"name\":\"Station " + id + "\",\"city\":\"Boston\",\"state\":\"MA\",\"country\":\"United States\",\"savedName\":\"" + savedName + "\"}";
			RegService.Save(RegService.SharedRegKey, "Favorite" + slot, text);
			return text;
		}

		/// <summary>
		/// Runs action; each form that opens while it runs is handed to onForm once shown, or
		/// closed when onForm is null. Returns those forms in the order they opened.
		/// </summary>
		protected static List<Form> WithForms(Action action, Action<Form> onForm)
		{
			List<Form> seen = ToList(Application.OpenForms);
			int before = seen.Count;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in ToList(Application.OpenForms))
				{
					if (form.Visible && !seen.Contains(form))
					{
						seen.Add(form);
						Form shown = form;
						// Posted rather than run here, so that a dialog it opens gets its own ticks.
						form.BeginInvoke((MethodInvoker)delegate
						{
							if (onForm == null)
							{
								shown.Close();
							}
							else
							{
								onForm(shown);
							}
						});
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			return seen.GetRange(before, seen.Count - before);
		}

		private static List<Form> ToList(FormCollection forms)
		{
			List<Form> list = new List<Form>();
			foreach (Form form in forms)
			{
				list.Add(form);
			}
			return list;
		}

		[DllImport("libc")]
		private static extern int dup(int fd);

		[DllImport("libc")]
		private static extern int dup2(int fd, int fd2);

		[DllImport("libc")]
		private static extern int close(int fd);

		/// <summary>
		/// What native code writes to stderr while action runs.
		/// </summary>
		protected static string CaptureStderr(Action action)
		{
			string path = Path.GetTempFileName();
			using (FileStream file = new FileStream(path, FileMode.Create))
			{
				int saved = dup(2);
				dup2((int)file.SafeFileHandle.DangerousGetHandle(), 2);
				try
				{
					action();
				}
				finally
				{
					dup2(saved, 2);
					close(saved);
				}
			}
			return File.ReadAllText(path);
		}
	}
}
