/*
 * Holds the protection settings in one in-memory class and in three packed wire layouts, one per
 * firmware release family. DeviceSettings carries no layout attribute and is the form the program
 * edits. DeviceSettings1, 2 and 4 are sequential with Pack = 1, so their field order and field
 * types are the byte layout on the wire. The only conversion defined here, DeviceSettings to
 * DeviceSettings4, copies fields by name rather than by position.
 */
using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Protection settings as shown and edited. Units: LT/NOL pickups in tenths of an ampere, LT/NOL
    /// delays in tenths of a second, ST/GF delays in hundredths of a second, other pickups in amperes;
    /// GFType is 1-based (0 = none). The wire forms DeviceSettings1, 2 and 4 are copied to and from
    /// it by field name.
    /// </summary>
    public class DeviceSettings
    {
        public byte LTEnabled;
        /// <summary>
        /// Example: an LT pickup of 800.0 A is stored as 8000. A uint can hold values past 65535,
        /// that is, pickups above 6553.5 A.
        /// </summary>
        public uint LTPickup;
        public ushort LTDelay;
        public byte LTThermMem;
        public byte STEnabled;
        public uint STPickup;
        /// <summary>
        /// Example: a stored 30 is a short-time delay of 0.30 s.
        /// </summary>
        public ushort STDelay;
        public byte STI2T;
        /// <summary>
        /// Example: 0 means no ground fault type and 1 means the first type.
        /// </summary>
        public byte GFType;
        public byte GFAlarm;
        public uint GFPickup;
        public ushort GFDelay;
        public byte GFI2T;
        public byte GFQTType;
        public uint GFQTPickup;
        public uint QTInstPickup;
        public byte InstantEnabled;
        public uint InstantPickup;
        public byte NOLEnabled;
        public uint NOLPickup;
        public ushort NOLDelay;
        public byte NOLThermMem;
        public byte NeutralProtPercent;
        public byte UVTripEnabled;
        public ushort UVPickup;
        public byte UVDelay;
        public ushort UVPickupAlarm;
        public byte UVDelayAlarm;
        public byte OVTripEnabled;
        public ushort OVPickup;
        public byte OVDelay;
        public ushort OVPickupAlarm;
        public byte OVDelayAlarm;
        public byte PLEnabled;
        public byte PLAlarmEnabled;
        public byte PLDelay;
        public byte PLPickup;
        public byte SysRot;
        public byte SBThreshold;
        public byte ForcedTripEn;
        public byte RemoteEnabled;
        public byte ModbusQTEnabled;
        public ushort RelayAlarms;
        public byte ProgRelay;
        public byte ZoneBlock;
        public byte UBMode;
        public ushort UBPickup;
        public ushort UBDelay;
        public byte RPMode;
        public ushort RPPickup;
        public byte RPDelay;
        public uint CurrentAlarm;
        public ushort RelayAlarms2;
        public byte ProgRelay2;
        public byte ZoneBlock2;
        public byte ShuntCloseEnabled;
        public byte OpenCircuitCT;
    }

    /// <summary>
    /// Release 4 wire form (RSP4_SETTINGS, SET4_USER): all DeviceSettings fields, same names and
    /// order. It does not derive from DeviceSettings: Mono overruns the buffer when it marshals a
    /// derived class nested in a message. The explicit conversion copies a DeviceSettings by name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class DeviceSettings4
    {
        /// <summary>
        /// The fields match DeviceSettings in name and order. A field added to DeviceSettings has
        /// no place on the wire until a field of the same name is added here, at the position the
        /// firmware expects.
        /// </summary>
        public byte LTEnabled;
        public uint LTPickup;
        public ushort LTDelay;
        public byte LTThermMem;
        public byte STEnabled;
        public uint STPickup;
        public ushort STDelay;
        public byte STI2T;
        public byte GFType;
        /// <summary>
        /// GFAlarm sits between GFType and GFPickup and is absent from DeviceSettings1 and 2. From
        /// GFPickup on, every offset here is therefore at least one byte later: GFPickup starts at
        /// byte 18 here and at byte 17 in DeviceSettings1.
        /// </summary>
        public byte GFAlarm;
        public uint GFPickup;
        public ushort GFDelay;
        public byte GFI2T;
        public byte GFQTType;
        public uint GFQTPickup;
        public uint QTInstPickup;
        public byte InstantEnabled;
        public uint InstantPickup;
        public byte NOLEnabled;
        public uint NOLPickup;
        public ushort NOLDelay;
        public byte NOLThermMem;
        public byte NeutralProtPercent;
        public byte UVTripEnabled;
        public ushort UVPickup;
        public byte UVDelay;
        public ushort UVPickupAlarm;
        public byte UVDelayAlarm;
        public byte OVTripEnabled;
        public ushort OVPickup;
        public byte OVDelay;
        public ushort OVPickupAlarm;
        public byte OVDelayAlarm;
        public byte PLEnabled;
        public byte PLAlarmEnabled;
        public byte PLDelay;
        public byte PLPickup;
        public byte SysRot;
        public byte SBThreshold;
        public byte ForcedTripEn;
        public byte RemoteEnabled;
        public byte ModbusQTEnabled;
        public ushort RelayAlarms;
        public byte ProgRelay;
        public byte ZoneBlock;
        public byte UBMode;
        public ushort UBPickup;
        public ushort UBDelay;
        public byte RPMode;
        public ushort RPPickup;
        public byte RPDelay;
        public uint CurrentAlarm;
        public ushort RelayAlarms2;
        public byte ProgRelay2;
        public byte ZoneBlock2;
        public byte ShuntCloseEnabled;
        /// <summary>
        /// With Pack = 1 the fields add up to 94 bytes, 35 more than DeviceSettings1.
        /// </summary>
        public byte OpenCircuitCT;

        /// <summary>
        /// Only this direction is defined here: a DeviceSettings becomes a new DeviceSettings4. The
        /// operator is explicit, so every use is written as a cast.
        /// </summary>
        public static explicit operator DeviceSettings4(DeviceSettings settings)
        {
            return (DeviceSettings4)Support.CopyObjects(settings, new DeviceSettings4());
        }
    }

    /// <summary>
    /// Wire form before release 2 (RSP_SETTINGS, SET_SETTINGS, SET_USER).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class DeviceSettings1
    {
        /// <summary>
        /// The oldest layout has no ground fault alarm, neutral percentage, voltage alarm, phase
        /// loss or relay 2 fields. Packed, it is 59 bytes and ends with the two-byte RelayAlarms.
        /// </summary>
        public byte LTEnabled;
        public uint LTPickup;
        public ushort LTDelay;
        public byte LTThermMem;
        public byte STEnabled;
        public uint STPickup;
        public ushort STDelay;
        public byte STI2T;
        public byte GFType;
        public uint GFPickup;
        public ushort GFDelay;
        public byte GFI2T;
        public byte GFQTType;
        public uint GFQTPickup;
        public uint QTInstPickup;
        public byte InstantEnabled;
        public uint InstantPickup;
        public byte NOLEnabled;
        public uint NOLPickup;
        public ushort NOLDelay;
        public byte NOLThermMem;
        public byte UVTripEnabled;
        public ushort UVPickup;
        public byte UVDelay;
        public byte OVTripEnabled;
        public ushort OVPickup;
        public byte OVDelay;
        public byte SBThreshold;
        public byte ForcedTripEn;
        public byte RemoteEnabled;
        public ushort RelayAlarms;
    }

    /// <summary>
    /// Wire form of releases 2 and 3 (RSP2_SETTINGS, SET_SETTINGS2, SET2_USER): the release 1 fields
    /// followed by the voltage alarms, phase loss, rotation, programmable relay and zone blocking.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class DeviceSettings2
    {
        /// <summary>
        /// The first 31 fields match DeviceSettings1 exactly, so the first 59 bytes read the same
        /// in both layouts. The release 2 additions follow, for 71 bytes in all.
        /// </summary>
        public byte LTEnabled;
        public uint LTPickup;
        public ushort LTDelay;
        public byte LTThermMem;
        public byte STEnabled;
        public uint STPickup;
        public ushort STDelay;
        public byte STI2T;
        public byte GFType;
        public uint GFPickup;
        public ushort GFDelay;
        public byte GFI2T;
        public byte GFQTType;
        public uint GFQTPickup;
        public uint QTInstPickup;
        public byte InstantEnabled;
        public uint InstantPickup;
        public byte NOLEnabled;
        public uint NOLPickup;
        public ushort NOLDelay;
        public byte NOLThermMem;
        public byte UVTripEnabled;
        public ushort UVPickup;
        public byte UVDelay;
        public byte OVTripEnabled;
        public ushort OVPickup;
        public byte OVDelay;
        public byte SBThreshold;
        public byte ForcedTripEn;
        public byte RemoteEnabled;
        public ushort RelayAlarms;
        /// <summary>
        /// Here the voltage alarm fields follow RelayAlarms, while DeviceSettings4 keeps them
        /// beside UVPickup and OVPickup. DeviceSettings2 and DeviceSettings4 already differ at byte
        /// 17, so reading one layout as the other goes wrong from there on.
        /// </summary>
        public ushort UVPickupAlarm;
        public byte UVDelayAlarm;
        public ushort OVPickupAlarm;
        public byte OVDelayAlarm;
        public byte PLEnabled;
        public byte PLDelay;
        public byte PLPickup;
        public byte SysRot;
        public byte ProgRelay;
        public byte ZoneBlock;
    }
}
