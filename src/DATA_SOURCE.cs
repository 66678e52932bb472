/*
 * Four members numbered 0 to 3 by position, so an unset DATA_SOURCE value is DATA_NONE.
 */
using System.Windows.Forms;


namespace ELVOVIO
{
    public enum DATA_SOURCE { DATA_NONE, DATA_DEFAULT, DATA_TRIP_UNIT, DATA_FILE };

}
