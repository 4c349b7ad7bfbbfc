/*
 * Picks the form to run from the first command-line argument. Once that form's message loop ends,
 * it notifies the today plugin if preferences changed.
 */
using System;
using System.Windows.Forms;

namespace BELLATIA.UI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                string param = args[0];
                if (param != null)
                {
                    // Matching ignores case. An unrecognised argument runs no form but still
                    // reaches the notification check.
                    if (param.ToLower().Equals("changelocation"))
                    {
                        Application.Run(new BELLATIA.UI.MyLocations());
                    }
                    else if (param.ToLower().Equals("settings"))
                    {
                        Application.Run(new BELLATIA.UI.Forms.MainSettingsForm());
                    }
                }
            }
            else
            {
                Application.Run(new BELLATIA.UI.Forms.MainSettingsForm());
            }

            // Location changes take priority, so at most one message is sent even when settings
            // also changed.
            if (Preferences.Instance.LocationChanged)
            {
                Messenger.SendMessageToTodayPlugin(6025);
            }
            else if (Preferences.Instance.SettingsChanged)
            {
                Messenger.SendMessageToTodayPlugin(6076);
            }
        }
    }
}
