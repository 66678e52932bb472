/*
 * Declares shared pieces of the Settings control: a message-callback delegate type, two
 * enumerations, a table of slope names and three fixed software-version constants.
 */
using System.Windows.Forms;

using ELVOVIO.Properties;

namespace ELVOVIO
{
    public partial class Settings : System.Windows.Forms.UserControl
    {

        public delegate void ShowMsgDeleg(string msg);
        public enum GF_MODE
        {
            GF_MODE_OFF = 0,
            GF_MODE_TRIP,
            GF_MODE_ALARM,
            /// <summary>
            /// Implicit numbering from 0 makes NUM_MODES equal 3, the count of modes above it.
            /// </summary>
            NUM_MODES
        };
        public static string[] GF_SLOPE_NAME = { "OFF", "I\u00b2T", "I\u2075T","" }; // I²T, I⁵T

        public enum GF_TYPE
        {
            GF_TYPE_OFF = 0,
            GF_TYPE_RSDL ,
            GF_TYPE_RET,
            NUM_TYPES
        };

        public static SwVer REL_3_VERSION = new SwVer(3, 0, 0, 0);
        public static SwVer REL_2_VERSION = new SwVer(2, 0, 0, 0);
        public static SwVer REL_1_9_VERSION = new SwVer(1, 9, 0, 0);
    }

}
