/*
 * Lays out every frame of the serial protocol as a class that holds the header first and a fixed
 * payload after it, so marshalling turns an instance into the exact wire bytes and back. The field
 * order, the field widths and the ByValArray sizes are the wire format. Reordering a field,
 * widening a byte to a ushort or changing a SizeConst moves every byte after it and changes the
 * payload length. Most requests carry no payload, and the message code comes from the MsgHdr the
 * caller passes in. Only the ACK, NAK, baud rate and time/date constructors write Hdr.Type
 * themselves. Each class also has a parameterless constructor, which still runs the field
 * initialisers that size its arrays and nested objects.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace ELVOVIO
{
    // Message classes. Each one is the header followed by its payload fields, marshalled
    // sequentially with Pack = 1; the base constructor sets Hdr.Length from the class size.
    // Nested payload objects and arrays are created by the field initialisers, so every
    // constructor leaves the message ready to marshal.

    #region connection, ACK/NAK

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgConnect : ElvoVioMsg
    {
        /// <summary>
        /// Header-only request with no payload fields. The frame is just the header, and the Type
        /// already set in hdr decides which command it is.
        /// </summary>
        public MsgConnect() { }
        public MsgConnect(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// The payload is only the 2-byte ACKSeq. Under Pack = 1 it follows the 10-byte header
    /// directly, so the whole frame is 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgACK : ElvoVioMsg
    {
        public ushort ACKSeq;

        public MsgACK() { }
        /// <summary>
        /// Overwrites whatever Type the passed header held. A header built for a request can
        /// therefore be reused for the reply. seq is stored as given, with no check against the
        /// header's own Seq.
        /// </summary>
        public MsgACK(MsgHdr hdr, ushort seq) : base(hdr)
        {
            Hdr.Type = MsgCode.ACK;
            ACKSeq = seq;
        }
    }

    /// <summary>
    /// The payload is 4 bytes: NAKSeq first, then Error. Their order on the wire follows the
    /// declaration order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgNAK : ElvoVioMsg
    {
        public ushort NAKSeq;
        public ushort Error;

        public MsgNAK() { }
        /// <summary>
        /// Like MsgACK, this forces Type to NAK. The error value is carried unchanged, and nothing
        /// here interprets its codes.
        /// </summary>
        public MsgNAK(MsgHdr hdr, ushort seq, ushort error) : base(hdr)
        {
            Hdr.Type = MsgCode.NAK;
            NAKSeq = seq;
            Error = error;
        }
    }

    /// <summary>
    /// BaudRate is a 4-byte unsigned value. A rate such as 115200, which needs more than 16 bits,
    /// still fits without truncation.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSetBaudRate : ElvoVioMsg
    {
        public uint BaudRate;

        public MsgSetBaudRate() { }
        /// <summary>
        /// One of the few constructors that sets Type, so hdr only has to supply version, addresses
        /// and sequence.
        /// </summary>
        public MsgSetBaudRate(MsgHdr hdr, uint rate) : base(hdr)
        {
            Hdr.Type = MsgCode.SET_BAUD_RATE;
            BaudRate = rate;
        }
    }

    /// <summary>
    /// Header-only. The Type in hdr must already be the get-baud-rates code, because this
    /// constructor does not set it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetBaudRates : ElvoVioMsg
    {
        public MsgGetBaudRates() { }
        public MsgGetBaudRates(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// Unused entries are 0.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspBaudRates : ElvoVioMsg
    {
        /// <summary>
        /// SizeConst and the initialiser use the same constant, so the array is always
        /// NUM_BAUD_RATES uints (4 bytes each) on the wire. A device with fewer rates still sends
        /// every slot.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.NUM_BAUD_RATES)]
        public uint[] BaudRates = new uint[ProtocolConst.NUM_BAUD_RATES];

        public MsgRspBaudRates() { }
        public MsgRspBaudRates(MsgHdr hdr) : base(hdr) { }
    }

    #endregion

    #region identification

    /// <summary>
    /// Header-only identification request. Like the other getters in this region, it takes its Type
    /// from hdr.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetSwVer : ElvoVioMsg
    {
        public MsgGetSwVer() { }
        public MsgGetSwVer(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspSwVer : ElvoVioMsg
    {
        /// <summary>
        /// The nested SwVer is created up front, so its fields are laid out right after the header
        /// without a null member.
        /// </summary>
        public SwVer Version = new SwVer();

        public MsgRspSwVer() { }
        public MsgRspSwVer(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetSerNum : ElvoVioMsg
    {
        public MsgGetSerNum() { }
        public MsgGetSerNum(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// ASCII, NUL-padded.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSerNum : ElvoVioMsg
    {
        /// <summary>
        /// Fixed at MSG_STR_LEN bytes whatever the serial number's length. The text is the bytes
        /// before the first NUL.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.MSG_STR_LEN)]
        public byte[] Number = new byte[ProtocolConst.MSG_STR_LEN];

        public MsgSerNum() { }
        public MsgSerNum(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetPers : ElvoVioMsg
    {
        public MsgGetPers() { }
        public MsgGetPers(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgPers : ElvoVioMsg
    {
        /// <summary>
        /// Holds the Personality layout. MsgPers4 below has the same shape with Personality4, and
        /// nothing in these classes chooses between them.
        /// </summary>
        public Personality Pers = new Personality();

        public MsgPers() { }
        public MsgPers(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgPers4 : ElvoVioMsg
    {
        /// <summary>
        /// Same shape as MsgPers but with the Personality4 payload, so the frame length follows
        /// that type's size.
        /// </summary>
        public Personality4 Pers = new Personality4();

        public MsgPers4() { }
        public MsgPers4(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetBrkName : ElvoVioMsg
    {
        public MsgGetBrkName() { }
        public MsgGetBrkName(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// ASCII, NUL-padded; a longer name is cut to BREAKER_NAME_LENGTH.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgBrkName : ElvoVioMsg
    {
        /// <summary>
        /// Fixed-size name field. The initialiser gives every byte 0, so an unwritten name is all
        /// NUL.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.BREAKER_NAME_LENGTH)]
        public byte[] Name = new byte[ProtocolConst.BREAKER_NAME_LENGTH];

        public MsgBrkName() { }
        public MsgBrkName(MsgHdr hdr) : base(hdr) { }
        public MsgBrkName(MsgHdr hdr, string name) : base(hdr)
        {
            // A null name becomes an empty string and leaves the field all NUL. Encoding.ASCII
            // turns any non-ASCII character into '?', one byte per character.
            byte[] bytes = Encoding.ASCII.GetBytes(name ?? "");
            // Copies no more than the field holds. For "ABC" the field holds 0x41 0x42 0x43
            // followed by zeros. A name as long as the field or longer fills it completely and has
            // no terminating NUL.
            Array.Copy(bytes, Name, Math.Min(bytes.Length, Name.Length));
        }
    }

    #endregion

    #region settings

    /// <summary>
    /// Header-only request for the system settings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetSysSet : ElvoVioMsg
    {
        public MsgGetSysSet() { }
        public MsgGetSysSet(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSysSet1 : ElvoVioMsg
    {
        /// <summary>
        /// The first system settings layout. It follows the header directly, and the frame length
        /// is its size.
        /// </summary>
        public SystemSettings1 Settings = new SystemSettings1();

        public MsgSysSet1() { }
        public MsgSysSet1(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSysSet4 : ElvoVioMsg
    {
        /// <summary>
        /// Same shape as MsgSysSet1 with the SystemSettings4 layout. The two are not
        /// interchangeable because their payload types differ.
        /// </summary>
        public SystemSettings4 Settings = new SystemSettings4();

        public MsgSysSet4() { }
        public MsgSysSet4(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetSettings : ElvoVioMsg
    {
        public MsgGetSettings() { }
        public MsgGetSettings(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// RSP_SETTINGS, and SET_SETTINGS when built with settings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSettings1 : ElvoVioMsg
    {
        /// <summary>
        /// A default object exists so the parameterless and header-only constructors still yield a
        /// full payload to marshal into or out of.
        /// </summary>
        public DeviceSettings1 Settings = new DeviceSettings1();

        public MsgSettings1() { }
        public MsgSettings1(MsgHdr hdr) : base(hdr) { }
        /// <summary>
        /// Replaces the default object with the caller's settings. Hdr.Type is left untouched, so
        /// hdr must already carry the set or reply code the caller wants.
        /// </summary>
        public MsgSettings1(MsgHdr hdr, DeviceSettings1 settings) : base(hdr)
        {
            Settings = settings;
        }
    }

    /// <summary>
    /// RSP2_SETTINGS, and SET_SETTINGS2 when built with settings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSettings2 : ElvoVioMsg
    {
        /// <summary>
        /// DeviceSettings2 layout. The rules are the same as for MsgSettings1: a default object,
        /// replaced by the second constructor.
        /// </summary>
        public DeviceSettings2 Settings = new DeviceSettings2();

        public MsgSettings2() { }
        public MsgSettings2(MsgHdr hdr) : base(hdr) { }
        /// <summary>
        /// As in MsgSettings1, the caller's header decides the Type. This constructor only swaps in
        /// the settings.
        /// </summary>
        public MsgSettings2(MsgHdr hdr, DeviceSettings2 settings) : base(hdr)
        {
            Settings = settings;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSettings4 : ElvoVioMsg
    {
        /// <summary>
        /// Has no constructor that takes settings, so values can only be written into the default
        /// object after construction.
        /// </summary>
        public DeviceSettings4 Settings = new DeviceSettings4();

        public MsgSettings4() { }
        public MsgSettings4(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// SET_USER: system and device settings in one message.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgUserSettings1 : ElvoVioMsg
    {
        /// <summary>
        /// Order matters here. The system block is marshalled first and the device block right
        /// after it, with no gap between them under Pack = 1.
        /// </summary>
        public SystemSettings1 SysSettings = new SystemSettings1();
        public DeviceSettings1 DevSettings = new DeviceSettings1();

        public MsgUserSettings1() { }
        /// <summary>
        /// Both arguments replace the initialised defaults, and Type stays whatever hdr holds.
        /// </summary>
        public MsgUserSettings1(MsgHdr hdr, SystemSettings1 sys, DeviceSettings1 dev) : base(hdr)
        {
            SysSettings = sys;
            DevSettings = dev;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgUserSettings2 : ElvoVioMsg
    {
        /// <summary>
        /// Pairs SystemSettings1 with DeviceSettings2. The system part is the same layout as in
        /// MsgUserSettings1, and only the device part differs.
        /// </summary>
        public SystemSettings1 SysSettings = new SystemSettings1();
        public DeviceSettings2 DevSettings = new DeviceSettings2();

        public MsgUserSettings2() { }
        /// <summary>
        /// Same rules as the MsgUserSettings1 constructor: the arguments replace the defaults, and
        /// hdr supplies Type.
        /// </summary>
        public MsgUserSettings2(MsgHdr hdr, SystemSettings1 sys, DeviceSettings2 dev) : base(hdr)
        {
            SysSettings = sys;
            DevSettings = dev;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgUserSettings4 : ElvoVioMsg
    {
        /// <summary>
        /// Both halves use the release 4 layouts, system block first.
        /// </summary>
        public SystemSettings4 SysSettings = new SystemSettings4();
        public DeviceSettings4 DevSettings = new DeviceSettings4();

        public MsgUserSettings4() { }
        /// <summary>
        /// Swaps in both settings objects and leaves Hdr.Type alone.
        /// </summary>
        public MsgUserSettings4(MsgHdr hdr, SystemSettings4 sys, DeviceSettings4 dev) : base(hdr)
        {
            SysSettings = sys;
            DevSettings = dev;
        }
    }

    /// <summary>
    /// Header-only request for the RS-485 configuration.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetModbusConfig : ElvoVioMsg
    {
        public MsgGetModbusConfig() { }
        public MsgGetModbusConfig(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// RSP_MODBUS, and SET_MODBUS when built with a configuration.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgModbusConfig : ElvoVioMsg
    {
        /// <summary>
        /// Default RS485Configuration, so a reply can be laid out without any arguments.
        /// </summary>
        public RS485Configuration ModbusConfig = new RS485Configuration();

        public MsgModbusConfig() { }
        public MsgModbusConfig(MsgHdr hdr) : base(hdr) { }
        /// <summary>
        /// hdr must already carry the set code, because this constructor stores the configuration
        /// but does not set Type.
        /// </summary>
        public MsgModbusConfig(MsgHdr hdr, RS485Configuration config) : base(hdr)
        {
            ModbusConfig = config;
        }
    }

    /// <summary>
    /// RSP2_MODBUS: the RS-485 configuration followed by the basic network configuration.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgModbusConfigQT : ElvoVioMsg
    {
        /// <summary>
        /// Starts with the same RS485Configuration as MsgModbusConfig. A reader of the first part
        /// can treat both alike, with the network block following it.
        /// </summary>
        public RS485Configuration ModbusConfig = new RS485Configuration();
        /// <summary>
        /// Appended directly after the RS-485 block, so its offset is the header size plus the size
        /// of RS485Configuration.
        /// </summary>
        public NetworkBasicConfig NetworkConfig = new NetworkBasicConfig();

        public MsgModbusConfigQT() { }
        public MsgModbusConfigQT(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// RSP_NETWORK_CONFIG, and SET_NETWORK_CONFIG when built with a configuration.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgNetworkConfig : ElvoVioMsg
    {
        /// <summary>
        /// Has no header-only constructor. Instances come either from the parameterless constructor
        /// or with a configuration.
        /// </summary>
        public NetworkConfig NetworkConfig = new NetworkConfig();

        public MsgNetworkConfig() { }
        /// <summary>
        /// Stores the caller's configuration as the payload. The Type comes from hdr.
        /// </summary>
        public MsgNetworkConfig(MsgHdr hdr, NetworkConfig config) : base(hdr)
        {
            NetworkConfig = config;
        }
    }

    /// <summary>
    /// SET_TIME_DATE.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgTimeDate : ElvoVioMsg
    {
        /// <summary>
        /// The default TimeDate keeps the parameterless form ready to marshal.
        /// </summary>
        public TimeDate Time = new TimeDate();

        public MsgTimeDate() { }
        public MsgTimeDate(MsgHdr hdr, TimeDate time) : base(hdr)
        {
            // Sets Type here, so any header with the right addresses can be passed.
            Hdr.Type = MsgCode.SET_TIME_DATE;
            Time = time;
        }
    }

    /// <summary>
    /// Header-only request for the service information.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetServiceInfo : ElvoVioMsg
    {
        public MsgGetServiceInfo() { }
        public MsgGetServiceInfo(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspServiceInfo : ElvoVioMsg
    {
        /// <summary>
        /// The whole service record is one nested object right after the header.
        /// </summary>
        public ServiceInfo ServiceInfo = new ServiceInfo();

        public MsgRspServiceInfo() { }
        public MsgRspServiceInfo(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSetServiceText : ElvoVioMsg
    {
        /// <summary>
        /// Takes the ServiceText member of a freshly built ServiceInfo. The default therefore
        /// matches however ServiceInfo sets that member up.
        /// </summary>
        public ServiceInfo.ServiceTextInfo ServiceText = new ServiceInfo().ServiceText;

        public MsgSetServiceText() { }
        /// <summary>
        /// Replaces the default text block with the caller's. Type comes from hdr.
        /// </summary>
        public MsgSetServiceText(MsgHdr hdr, ServiceInfo.ServiceTextInfo text) : base(hdr)
        {
            ServiceText = text;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSetServiceDate : ElvoVioMsg
    {
        /// <summary>
        /// Has no initialiser. Its only value is whatever the constructor is given, or the type's
        /// default after the parameterless constructor.
        /// </summary>
        public ServiceInfo.ServiceDateInfo ServiceDate;

        public MsgSetServiceDate() { }
        public MsgSetServiceDate(MsgHdr hdr, ServiceInfo.ServiceDateInfo date) : base(hdr)
        {
            ServiceDate = date;
        }
    }

    /// <summary>
    /// Header-only request for the power demand values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetPowerDemand : ElvoVioMsg
    {
        public MsgGetPowerDemand() { }
        public MsgGetPowerDemand(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspPowerDemand : ElvoVioMsg
    {
        /// <summary>
        /// The demand record follows the header as one nested block.
        /// </summary>
        public PowerDemand PowerDemand = new PowerDemand();

        public MsgRspPowerDemand() { }
        public MsgRspPowerDemand(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// Key 0x5657 sets the demand period; key 0xDEAD resets the peak demand counters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSetPowerDemand : ElvoVioMsg
    {
        /// <summary>
        /// The payload is 3 bytes: a ushort key, then one Period byte with no padding under Pack =
        /// 1.
        /// </summary>
        public ushort Key;
        public byte Period;

        public MsgSetPowerDemand() { }
        /// <summary>
        /// Key and period are stored as given. Nothing here checks that the key is one of the two
        /// documented values.
        /// </summary>
        public MsgSetPowerDemand(MsgHdr hdr, ushort key, byte period) : base(hdr)
        {
            Key = key;
            Period = period;
        }
    }

    #endregion

    #region readings, status, alarms

    /// <summary>
    /// Header-only request for the live readings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetDynamics : ElvoVioMsg
    {
        public MsgGetDynamics() { }
        public MsgGetDynamics(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// The four Dynamics replies share the shape of a header followed by one Dynam object and
    /// differ only in the nested type. Nothing in these classes picks the variant.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspDynamics1 : ElvoVioMsg
    {
        public Dynamics1 Dynam = new Dynamics1();

        public MsgRspDynamics1() { }
        public MsgRspDynamics1(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspDynamics2 : ElvoVioMsg
    {
        /// <summary>
        /// Second readings layout. Its field name matches the other variants, so only the type
        /// changes.
        /// </summary>
        public Dynamics2 Dynam = new Dynamics2();

        public MsgRspDynamics2() { }
        public MsgRspDynamics2(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspDynamics3 : ElvoVioMsg
    {
        /// <summary>
        /// Third readings layout, with the same single-field shape.
        /// </summary>
        public Dynamics3 Dynam = new Dynamics3();

        public MsgRspDynamics3() { }
        public MsgRspDynamics3(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspDynamics4 : ElvoVioMsg
    {
        /// <summary>
        /// Release 4 readings layout.
        /// </summary>
        public Dynamics4 Dynam = new Dynamics4();

        public MsgRspDynamics4() { }
        public MsgRspDynamics4(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// Header-only request for the trip unit status.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetStatus : ElvoVioMsg
    {
        public MsgGetStatus() { }
        public MsgGetStatus(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgStatusTU1 : ElvoVioMsg
    {
        /// <summary>
        /// First status layout, nested right after the header.
        /// </summary>
        public StatusTU1 StatTU = new StatusTU1();

        public MsgStatusTU1() { }
        public MsgStatusTU1(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgStatusTU2 : ElvoVioMsg
    {
        /// <summary>
        /// Second status layout. It is the same field name with a different type, so the frame
        /// length differs.
        /// </summary>
        public StatusTU2 StatTU = new StatusTU2();

        public MsgStatusTU2() { }
        public MsgStatusTU2(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// Header-only request for the relay alarms.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetRelAlarms : ElvoVioMsg
    {
        public MsgGetRelAlarms() { }
        public MsgGetRelAlarms(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspRelAlarms1 : ElvoVioMsg
    {
        /// <summary>
        /// The relay alarm record follows the header as one block.
        /// </summary>
        public RelAlarms1 RelAlarms = new RelAlarms1();

        public MsgRspRelAlarms1() { }
        public MsgRspRelAlarms1(MsgHdr hdr) : base(hdr) { }
    }

    #endregion

    #region clear / reset commands

    /// <summary>
    /// Header-only command. Clearing is selected purely by the Type in hdr, with no payload to
    /// confirm it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgClrTripHist : ElvoVioMsg
    {
        public MsgClrTripHist() { }
        public MsgClrTripHist(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// Header-only command, with the same rules as MsgClrTripHist.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgClrEnergy : ElvoVioMsg
    {
        public MsgClrEnergy() { }
        public MsgClrEnergy(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// Mask of the relay alarms to clear (ALARM_RELAY_TYPE bits).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgClrRelAlarms : ElvoVioMsg
    {
        /// <summary>
        /// A 2-byte mask in which bits combine with OR. For example, selecting the bits 0x0001 and
        /// 0x0004 gives 0x0005.
        /// </summary>
        public ushort Mask;

        public MsgClrRelAlarms() { }
        /// <summary>
        /// Stores the mask unchanged and leaves Type to hdr.
        /// </summary>
        public MsgClrRelAlarms(MsgHdr hdr, ushort mask) : base(hdr)
        {
            Mask = mask;
        }
    }

    #endregion

    #region trip history and waveforms

    /// <summary>
    /// Header-only request for the trip history.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetTripHist : ElvoVioMsg
    {
        public MsgGetTripHist() { }
        public MsgGetTripHist(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspTripHist1 : ElvoVioMsg
    {
        /// <summary>
        /// The four TripHist replies differ only in the nested history type, which sets the payload
        /// length.
        /// </summary>
        public TripHist1 Hist = new TripHist1();

        public MsgRspTripHist1() { }
        public MsgRspTripHist1(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspTripHist2 : ElvoVioMsg
    {
        /// <summary>
        /// Second history layout.
        /// </summary>
        public TripHist2 Hist = new TripHist2();

        public MsgRspTripHist2() { }
        public MsgRspTripHist2(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspTripHist3 : ElvoVioMsg
    {
        /// <summary>
        /// Third history layout.
        /// </summary>
        public TripHist3 Hist = new TripHist3();

        public MsgRspTripHist3() { }
        public MsgRspTripHist3(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspTripHist4 : ElvoVioMsg
    {
        /// <summary>
        /// Release 4 history layout.
        /// </summary>
        public TripHist4 Hist = new TripHist4();

        public MsgRspTripHist4() { }
        public MsgRspTripHist4(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// Set 0 is the live waveform, sets 1 and up the trip buffers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetSamples : ElvoVioMsg
    {
        /// <summary>
        /// Both selectors are single bytes, so the payload is 2 bytes and each selector ranges from
        /// 0 to 255.
        /// </summary>
        public byte Set;
        public byte Group;

        public MsgGetSamples() { }
        /// <summary>
        /// Values are stored without range checks against the number of sets or groups.
        /// </summary>
        public MsgGetSamples(MsgHdr hdr, byte set, byte grp) : base(hdr)
        {
            Set = set;
            Group = grp;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetSamplesRMS : ElvoVioMsg
    {
        /// <summary>
        /// Only a group byte. Unlike MsgGetSamples, there is no set selector.
        /// </summary>
        public byte Group;

        public MsgGetSamplesRMS() { }
        public MsgGetSamplesRMS(MsgHdr hdr, byte grp) : base(hdr)
        {
            Group = grp;
        }
    }

    /// <summary>
    /// One third (0, 1, 2) of a sample group, with the RMS values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetSamplesThirdRMS : ElvoVioMsg
    {
        /// <summary>
        /// Three selector bytes in the order Set, Group, Third, so the payload is 3 bytes.
        /// </summary>
        public byte Set;
        public byte Group;
        public byte Third;

        public MsgGetSamplesThirdRMS() { }
        /// <summary>
        /// Third is stored as given. Nothing here limits it to 0–2.
        /// </summary>
        public MsgGetSamplesThirdRMS(MsgHdr hdr, byte set, byte grp, byte third) : base(hdr)
        {
            Set = set;
            Group = grp;
            Third = third;
        }
    }

    /// <summary>
    /// Currents-only sample of the release 4 "I" replies.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SampleSetI
    {
        /// <summary>
        /// Four signed 16-bit samples, 8 bytes per entry. Because they are signed, waveform values
        /// below zero are kept.
        /// </summary>
        public short Ia;
        public short Ib;
        public short Ic;
        public short In;
    }

    /// <summary>
    /// RMS values of the release 1.8 replies.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ValuesRMS2
    {
        /// <summary>
        /// 26 bytes in total: three 16-bit voltages (6 bytes) followed by five 32-bit currents (20
        /// bytes).
        /// </summary>
        public ushort Va;
        public ushort Vb;
        public ushort Vc;
        public uint Ia;
        public uint Ib;
        public uint Ic;
        public uint In;
        public uint Ig;
    }

    /// <summary>
    /// RMS values with line-to-line voltages (VERSION_L_L_VOLTAGE).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ValuesRMS3
    {
        /// <summary>
        /// 32 bytes in total. The three line-to-line voltages sit between the phase voltages and
        /// the currents, so every current is 6 bytes later than in ValuesRMS2.
        /// </summary>
        public ushort Va;
        public ushort Vb;
        public ushort Vc;
        public ushort Vab;
        public ushort Vbc;
        public ushort Vca;
        public uint Ia;
        public uint Ib;
        public uint Ic;
        public uint In;
        public uint Ig;
    }

    /// <summary>
    /// Currents-only RMS values of the release 4 "I" replies; the names match AmpsVoltsRMS4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AmpsRMS4
    {
        /// <summary>
        /// Five 32-bit currents, 20 bytes. The field order matches the current part of ValuesRMS2.
        /// </summary>
        public uint Ia;
        public uint Ib;
        public uint Ic;
        public uint In;
        public uint Ig;
    }

    /// <summary>
    /// Payload of RSP_SAMPLES_3RD: one third of a sample group (SAMPLES_PER_CYCLE / 3 samples).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class WaveformThird
    {
        /// <summary>
        /// Selector bytes come first, then the timestamp, the RMS block and the samples, in
        /// declaration order.
        /// </summary>
        public byte Set;
        public byte Group;
        public byte Third;
        public TimeDate Time = new TimeDate();
        public AmpsVoltsRMS4 RMS = new AmpsVoltsRMS4();
        /// <summary>
        /// The array length and SizeConst use the same integer quotient, so they always agree even
        /// if SAMPLES_PER_CYCLE is not a multiple of 3.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE / 3)]
        public SampleSet[] Samples = new SampleSet[ProtocolConst.SAMPLES_PER_CYCLE / 3];
    }

    /// <summary>
    /// Payload of RSP4I_SAMPLES_3RD: as WaveformThird, currents only.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class WaveformThirdI
    {
        public byte Set;
        public byte Group;
        public byte Third;
        public TimeDate Time = new TimeDate();
        /// <summary>
        /// AmpsRMS4 is a struct, so this field is already zero-filled without an initialiser.
        /// </summary>
        public AmpsRMS4 RMS;
        /// <summary>
        /// Holds a third of a cycle of 8-byte current samples, sized by the same quotient as in
        /// WaveformThird.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE / 3)]
        public SampleSetI[] Samples = new SampleSetI[ProtocolConst.SAMPLES_PER_CYCLE / 3];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSamples1 : ElvoVioMsg
    {
        /// <summary>
        /// Set and Group are single bytes placed before the sample group.
        /// </summary>
        public byte Set;
        public byte Group;
        public SampleGroup Samples = new SampleGroup();

        public MsgSamples1() { }
        public MsgSamples1(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSamples2 : ElvoVioMsg
    {
        /// <summary>
        /// Byte selectors, then a timestamp and one full cycle of samples.
        /// </summary>
        public byte Set;
        public byte Group;
        public TimeDate Time = new TimeDate();
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public SampleSet[] Samples = new SampleSet[ProtocolConst.SAMPLES_PER_CYCLE];

        public MsgSamples2() { }
        public MsgSamples2(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSamplesVI4 : ElvoVioMsg
    {
        /// <summary>
        /// Set and Group are ushorts here, not bytes as in MsgSamples2, so the timestamp and
        /// samples start 2 bytes later than in that class.
        /// </summary>
        public ushort Set;
        public ushort Group;
        public TimeDate Time = new TimeDate();
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public SampleSet[] Samples = new SampleSet[ProtocolConst.SAMPLES_PER_CYCLE];

        public MsgSamplesVI4() { }
        public MsgSamplesVI4(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSamplesI4 : ElvoVioMsg
    {
        public ushort Set;
        public ushort Group;
        public TimeDate Time = new TimeDate();
        /// <summary>
        /// One full cycle of 8-byte current samples, so this array alone takes SAMPLES_PER_CYCLE ×
        /// 8 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public SampleSetI[] Samples = new SampleSetI[ProtocolConst.SAMPLES_PER_CYCLE];

        public MsgSamplesI4() { }
        public MsgSamplesI4(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// RMS holds Va, Vb, Vc, Ia, Ib, Ic, In in that order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSamplesRMS1 : ElvoVioMsg
    {
        /// <summary>
        /// A single group byte, then the RMS array, then the samples.
        /// </summary>
        public byte Group;
        /// <summary>
        /// One 16-bit value per channel, NUM_CHANNELS × 2 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.NUM_CHANNELS)]
        public ushort[] RMS = new ushort[ProtocolConst.NUM_CHANNELS];
        public SampleGroup Samples = new SampleGroup();

        public MsgSamplesRMS1() { }
        public MsgSamplesRMS1(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSamplesRMS2 : ElvoVioMsg
    {
        public byte Group;
        /// <summary>
        /// A struct field, zero-filled without an initialiser. It takes 26 bytes between the group
        /// byte and the samples.
        /// </summary>
        public ValuesRMS2 RMS;
        public SampleGroup Samples = new SampleGroup();

        public MsgSamplesRMS2() { }
        public MsgSamplesRMS2(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSamplesRMS3 : ElvoVioMsg
    {
        public byte Group;
        /// <summary>
        /// The ValuesRMS3 block is 32 bytes, 6 more than in MsgSamplesRMS2, so the sample group
        /// starts 6 bytes later.
        /// </summary>
        public ValuesRMS3 RMS;
        public SampleGroup Samples = new SampleGroup();

        public MsgSamplesRMS3() { }
        public MsgSamplesRMS3(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSamplesRMS3A : ElvoVioMsg
    {
        public byte Group;
        /// <summary>
        /// Unlike MsgSamplesRMS3, a timestamp comes before the RMS block, and the samples are a
        /// plain array, not a SampleGroup.
        /// </summary>
        public TimeDate Time = new TimeDate();
        public ValuesRMS3 RMS;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public SampleSet[] Samples = new SampleSet[ProtocolConst.SAMPLES_PER_CYCLE];

        public MsgSamplesRMS3A() { }
        public MsgSamplesRMS3A(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSamplesVI4RMS : ElvoVioMsg
    {
        /// <summary>
        /// A 16-bit group selector, then time, RMS and one cycle of samples.
        /// </summary>
        public ushort Group;
        public TimeDate Time = new TimeDate();
        public AmpsVoltsRMS4 RMS = new AmpsVoltsRMS4();
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public SampleSet[] Samples = new SampleSet[ProtocolConst.SAMPLES_PER_CYCLE];

        public MsgSamplesVI4RMS() { }
        public MsgSamplesVI4RMS(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSamplesI4RMS : ElvoVioMsg
    {
        public ushort Group;
        public TimeDate Time = new TimeDate();
        /// <summary>
        /// Current-only RMS struct, zero-filled by default.
        /// </summary>
        public AmpsRMS4 RMS;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public SampleSetI[] Samples = new SampleSetI[ProtocolConst.SAMPLES_PER_CYCLE];

        public MsgSamplesI4RMS() { }
        public MsgSamplesI4RMS(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSamplesThirdVI4RMS : ElvoVioMsg
    {
        /// <summary>
        /// The whole payload is one nested object, so its fields are reached through Waveform.
        /// </summary>
        public WaveformThird Waveform = new WaveformThird();

        public MsgSamplesThirdVI4RMS() { }
        public MsgSamplesThirdVI4RMS(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSamplesThirdI4RMS : ElvoVioMsg
    {
        /// <summary>
        /// The current-only counterpart of MsgSamplesThirdVI4RMS, with the same single nested
        /// payload.
        /// </summary>
        public WaveformThirdI Waveform = new WaveformThirdI();

        public MsgSamplesThirdI4RMS() { }
        public MsgSamplesThirdI4RMS(MsgHdr hdr) : base(hdr) { }
    }

    #endregion

    #region breaker control

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSetQTSwitch : ElvoVioMsg
    {
        /// <summary>
        /// A 2-byte value passed to the device unchanged.
        /// </summary>
        public ushort QTSwitch;

        public MsgSetQTSwitch() { }
        public MsgSetQTSwitch(MsgHdr hdr, ushort qtSwitch) : base(hdr)
        {
            QTSwitch = qtSwitch;
        }
    }

    /// <summary>
    /// Header-only request for the trip test state.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetSTTState : ElvoVioMsg
    {
        public MsgGetSTTState() { }
        public MsgGetSTTState(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSetSTT : ElvoVioMsg
    {
        /// <summary>
        /// Header-only. SET_STT and SET_STT2 differ only by the Type in hdr.
        /// </summary>
        public MsgSetSTT() { }
        public MsgSetSTT(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgSetSTT2 : ElvoVioMsg
    {
        /// <summary>
        /// Header-only second step. This class does not enforce any order relative to MsgSetSTT.
        /// </summary>
        public MsgSetSTT2() { }
        public MsgSetSTT2(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// State 0: ready to trip (armed after SET_STT), 1: trip done (after SET_STT2).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspSTTState : ElvoVioMsg
    {
        /// <summary>
        /// One byte. Values other than the documented 0 and 1 are not handled here.
        /// </summary>
        public byte State;

        public MsgRspSTTState() { }
        public MsgRspSTTState(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgCloseBrk : ElvoVioMsg
    {
        /// <summary>
        /// Header-only command. The Type in hdr selects the close request.
        /// </summary>
        public MsgCloseBrk() { }
        public MsgCloseBrk(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgCloseBrk2 : ElvoVioMsg
    {
        /// <summary>
        /// Header-only second close command, told apart from MsgCloseBrk by hdr alone.
        /// </summary>
        public MsgCloseBrk2() { }
        public MsgCloseBrk2(MsgHdr hdr) : base(hdr) { }
    }

    #endregion

    #region BLE dongle

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgBleScan : ElvoVioMsg
    {
        /// <summary>
        /// Header-only dongle command.
        /// </summary>
        public MsgBleScan() { }
        public MsgBleScan(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgBleDisconnect : ElvoVioMsg
    {
        /// <summary>
        /// Header-only dongle command.
        /// </summary>
        public MsgBleDisconnect() { }
        public MsgBleDisconnect(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetBleUnits : ElvoVioMsg
    {
        /// <summary>
        /// Header-only request for the list of found units.
        /// </summary>
        public MsgGetBleUnits() { }
        public MsgGetBleUnits(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgBleConnect : ElvoVioMsg
    {
        /// <summary>
        /// Six bytes, the length of a Bluetooth device address. MsgBlePIN reuses this value for its
        /// own field.
        /// </summary>
        public const int MAC_LENGTH = 6;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAC_LENGTH)]
        public byte[] MAC = new byte[MAC_LENGTH];

        public MsgBleConnect() { }
        public MsgBleConnect(MsgHdr hdr, byte[] mac) : base(hdr)
        {
            // Copies at most 6 bytes. A shorter array leaves the remaining bytes 0, and a null mac
            // throws at mac.Length before anything is copied.
            Array.Copy(mac, MAC, Math.Min(mac.Length, MAC_LENGTH));
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgBlePIN : ElvoVioMsg
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MsgBleConnect.MAC_LENGTH)]
        public byte[] MAC = new byte[MsgBleConnect.MAC_LENGTH];
        /// <summary>
        /// The PIN follows the 6 MAC bytes as a 4-byte uint, giving a 10-byte payload.
        /// </summary>
        public uint PIN;

        public MsgBlePIN() { }
        public MsgBlePIN(MsgHdr hdr, byte[] mac, uint pin) : base(hdr)
        {
            // Copies the MAC under the same rules as MsgBleConnect: it is cut to 6 bytes, a short
            // array is zero-padded, and a null array throws.
            Array.Copy(mac, MAC, Math.Min(mac.Length, MsgBleConnect.MAC_LENGTH));
            PIN = pin;
        }
    }

    /// <summary>
    /// Always sent at full size; NumUnits entries are valid.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspBleUnits : ElvoVioMsg
    {
        public const int MAX_BLE_UNITS = 8;

        /// <summary>
        /// The 1-byte count comes before the unit array, so the array starts at payload offset 1.
        /// </summary>
        public byte NumUnits;
        /// <summary>
        /// The initialiser fills each of the 8 slots with its own BleUnit, so the array is complete
        /// before any unit is valid.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_BLE_UNITS)]
        public BleUnit[] Units = Enumerable.Range(0, MAX_BLE_UNITS).Select(i => new BleUnit()).ToArray();

        public MsgRspBleUnits() { }
        public MsgRspBleUnits(MsgHdr hdr) : base(hdr) { }
    }

    #endregion

    #region QTD2 display

    /// <summary>
    /// Status flags of the display and the type of the trip unit behind it (0 while none).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class QTD2Status
    {
        /// <summary>
        /// A 3-byte record: a 2-byte flag word followed by one unit-type byte.
        /// </summary>
        public ushort Status;
        public byte UnitType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetQTD2Status : ElvoVioMsg
    {
        public MsgGetQTD2Status() { }
        public MsgGetQTD2Status(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspQTD2Status : ElvoVioMsg
    {
        /// <summary>
        /// Status flag: the display has no trip unit link; the model reconnects to UnitType.
        /// </summary>
        public const ushort NO_TRIP = 0x0001;

        /// <summary>
        /// Check Status.Status &amp; NO_TRIP for the flag. For example, a Status of 0x0003 has it
        /// set.
        /// </summary>
        public QTD2Status Status = new QTD2Status();

        public MsgRspQTD2Status() { }
        public MsgRspQTD2Status(MsgHdr hdr) : base(hdr) { }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspQTD2Trends : ElvoVioMsg
    {
        /// <summary>
        /// The trends record follows the header as one nested block.
        /// </summary>
        public QTD2Trends Trends = new QTD2Trends();

        public MsgRspQTD2Trends() { }
        public MsgRspQTD2Trends(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// Up to Count records from time From on.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgGetQTD2TRecords : ElvoVioMsg
    {
        /// <summary>
        /// Two uints make an 8-byte payload: the start time first, then the record count.
        /// </summary>
        public uint From;
        public uint Count;

        public MsgGetQTD2TRecords() { }
        /// <summary>
        /// Both values are stored as given. Count is not limited to MAX_QTD_TRENDS here.
        /// </summary>
        public MsgGetQTD2TRecords(MsgHdr hdr, uint from, uint count) : base(hdr)
        {
            From = from;
            Count = count;
        }
    }

    /// <summary>
    /// Always sent at full size; RecordsNumber entries are valid, oldest first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspQTD2TRecords : ElvoVioMsg
    {
        /// <summary>
        /// The record count comes before the fixed-size array.
        /// </summary>
        public uint RecordsNumber;
        /// <summary>
        /// Each TRecord is given its own TrendRecord, so no nested Record is left null when the
        /// array is marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Settings.MAX_QTD_TRENDS)]
        public TRecord[] Records = Enumerable.Range(0, Settings.MAX_QTD_TRENDS).Select(i => new TRecord { Record = new TrendRecord() }).ToArray();

        public MsgRspQTD2TRecords() { }
        public MsgRspQTD2TRecords(MsgHdr hdr) : base(hdr) { }
    }

    #endregion

    #region network interface logs

    /// <summary>
    /// No payload fields are declared, so only the header is laid out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspLogConfig : ElvoVioMsg
    {
        public MsgRspLogConfig() { }
        public MsgRspLogConfig(MsgHdr hdr) : base(hdr) { }
    }

    /// <summary>
    /// No payload fields are declared, so only the header is laid out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgRspLog : ElvoVioMsg
    {
        public MsgRspLog() { }
        public MsgRspLog(MsgHdr hdr) : base(hdr) { }
    }

    #endregion

    #region firmware upgrade

    /// <summary>
    /// One firmware block. The sender lowers Hdr.Length for a last block shorter than
    /// FW_BLOCK_SIZE, so only the valid bytes go on the wire.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgPrgAppProg : ElvoVioMsg
    {
        /// <summary>
        /// A 2-byte block index, so block numbers run from 0 to 65535.
        /// </summary>
        public ushort Block;
        /// <summary>
        /// Always FW_BLOCK_SIZE bytes in the class, however much of it is valid.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.FW_BLOCK_SIZE)]
        public byte[] App = new byte[ProtocolConst.FW_BLOCK_SIZE];

        public MsgPrgAppProg() { }
        public MsgPrgAppProg(MsgHdr hdr, ushort block, byte[] app) : base(hdr)
        {
            Block = block;
            // Copies at most FW_BLOCK_SIZE bytes. A shorter app leaves the rest 0 from the
            // initialiser, and a null app throws at app.Length.
            Array.Copy(app, App, Math.Min(app.Length, App.Length));
        }
    }

    #endregion
}
