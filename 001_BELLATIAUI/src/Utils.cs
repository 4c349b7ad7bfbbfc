/*
 * Reports whether the WeatherBug executable exists in main storage or on the storage card.
 */
using System.IO;

namespace BELLATIA.UI
{
    class Utils
    {
        public static bool WeatherBugAppExists()
        {
            if (File.Exists(@"\Program Files\WeatherBug\WeatherBug.exe") ||
                File.Exists(@"\Storage Card\Program Files\WeatherBug\WeatherBug.exe"))
            {
                return true;
            }
            return false;
        }
    }
}
