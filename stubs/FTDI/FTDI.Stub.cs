// Stand-in for the chip vendor's managed D2XX wrapper (the rest of the partial class FTDI, whose
// native library needs a Windows driver). It holds only what CommIntf calls and reports that no
// FTDI device is attached, so the program falls back to its other connection routes.
namespace FTD2XX_NET
{
    public partial class FTDI
    {
        public enum FT_STATUS : uint { FT_OK = 0, FT_DEVICE_NOT_FOUND = 2, FT_DEVICE_NOT_OPENED = 3 }

        public enum FT_DEVICE : uint { FT_DEVICE_232R = 5, FT_DEVICE_UNKNOWN = 3 }

        public class FT_DEVICE_INFO_NODE
        {
            public FT_DEVICE Type = FT_DEVICE.FT_DEVICE_UNKNOWN;
            public string Description = "";
            public uint LocId;
        }

        public bool IsOpen { get; private set; }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = 0;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            for (int i = 0; i < devicelist.Length; i++)
                devicelist[i] = devicelist[i] ?? new FT_DEVICE_INFO_NODE();
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenByDescription(string description) => FT_STATUS.FT_DEVICE_NOT_FOUND;

        public FT_STATUS OpenByLocation(uint location) => FT_STATUS.FT_DEVICE_NOT_FOUND;

        public FT_STATUS GetCOMPort(out string comPortName)
        {
            comPortName = "";
            return FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS Close()
        {
            IsOpen = false;
            return FT_STATUS.FT_OK;
        }
    }
}
