using System.Drawing.Printing;
using System.IO;

namespace ELVOVIO
{
    /// <summary>
    /// Trip history display, file and print: implemented by the Trip History tab and by the
    /// ELVOVIO control.
    /// </summary>
    public interface ITrips
    {
        void UpdateStatus(bool available);
        TripHist TripHist { get; set; }
        MODBUS.UNIT_TYPE UnitType { set; }
        DATA_SOURCE TripHistorySource { get; set; }
        void DisplayTripHistory(string from);
        void ParseTripHist(string fileName, StreamReader file);
        string SaveTripHistory(Stream st, byte freq, string brkName, string snTU, string snLD, string revTU, string revLD);
        void PrintTripHistoryPage(PrintPageEventArgs e, ushort page, string fileName, string brkName, string snTU, string snLD, string revTU, string revLD);
    }
}
