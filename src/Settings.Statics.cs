using System.Windows.Forms;
using System.Xml.Linq;

namespace ELVOVIO
{
    public partial class Settings : UserControl, ISettings
    {
        /// <summary>
        /// Relay columns of the alarm matrix: R1 picks the relay 1 checkboxes, R2 the relay 2 ones.
        /// </summary>
        private enum ALARM { R1, R2 };

        public static SwVer REL_1_VERSION = new SwVer(1, 0, 0, 0);
        public static SwVer REL_1_8_VERSION = new SwVer(1, 8, 0, 0);
        public static SwVer REL_4_VERSION = new SwVer(4, 0, 0, 0);
        public static SwVer REL_4_1_VERSION = new SwVer(4, 1, 0, 0);
        public static SwVer REL_4_2_VERSION = new SwVer(4, 2, 0, 0);
        /// <summary>
        /// Settings and the Modbus register map share the release that brings full Modbus support.
        /// </summary>
        public static SwVer FULL_MODBUS_SUPPORT = MODBUS.ModbusConst.FULL_MODBUS_SUPPORT;

        // These refer to the REL_* fields of Settings.TypesAndVersions.cs as well. Field
        // initializers of different parts of a partial class run in no set order, so the static
        // constructor fills them once every initializer has run.
        public static SwVer VERSION_L_L_VOLTAGE;
        public static SwVer REL_NW_CT_6300;
        /// <summary>
        /// Firmware releases where the settings change, oldest first. The first entry must not be newer
        /// than any firmware, and the last one is the newest firmware this program supports.
        /// </summary>
        public static SwVer[] COMPATIBLE_VERSIONS_STEPS;
        public static SwVer[] FRM_VERSIONS_ACPROGF;
        public static SwVer[] FRM_VERSIONS_ACPRONW;

        static Settings()
        {
            // Line-to-line voltages come with release 2, as do the L-L labels of the UV and OV pickups.
            VERSION_L_L_VOLTAGE = REL_2_VERSION;
            REL_NW_CT_6300 = REL_4_2_VERSION;
            COMPATIBLE_VERSIONS_STEPS = new SwVer[] { REL_1_VERSION, REL_1_9_VERSION, REL_2_VERSION, REL_3_VERSION,
                                                      REL_4_VERSION, REL_4_1_VERSION, REL_4_2_VERSION };
            FRM_VERSIONS_ACPROGF = new SwVer[] { REL_4_VERSION, REL_4_1_VERSION, REL_4_2_VERSION };
            FRM_VERSIONS_ACPRONW = new SwVer[] { REL_4_VERSION, REL_4_1_VERSION, REL_4_2_VERSION };
        }

        // Device addresses on the link. A connection point is the address of the device the PC is
        // attached to.
        public const byte DEV_TU_ADR = ProtocolConst.ADDR_TRIP_UNIT;
        public const byte DEV_LD_ADR = ProtocolConst.ADDR_LOCAL_DISP;
        public const byte DEV_PCSW = ProtocolConst.ADDR_LOCAL_GUI;
        public const byte DEV_QTCTRL_ADR = ProtocolConst.ADDR_SAFE_TRIP;
        public const byte DEV_TU_ADR1 = 15;
        public const byte DEV_NW_BLE_ADR = 19;
        public const byte DEV_QTDISPLAY_ADR = 22;
        public const byte DEV_QTIM_ADR = 24;
        public const byte DEV_QTD_BLE_ADR = 35;
        public const byte DEV_QTD2_BLE_ADR = 36;
        public const byte DEV_TU_ADR2 = 41;
        public const byte DEV_LD_ADR2 = 42;
        public const byte ADR_TU = DEV_TU_ADR;
        public const byte ADR_ELVOVIO3 = 3;
        public const byte ADR_PCSW = DEV_PCSW;
        public const byte ADR_QT = DEV_QTCTRL_ADR;
        public const byte ADR_QTDISPLAY = DEV_QTDISPLAY_ADR;
        public const byte ADR_QTD2_DISPLAY = DEV_QTDISPLAY_ADR;
        public const byte ADR_NET = ProtocolConst.ADDR_RIU;
        public const byte INTF_QT_COMM_PORT = DEV_QTIM_ADR;
        public const byte INTF_QTD_BLE = DEV_QTD_BLE_ADR;

        public const uint BASE_BAUDRATE = ProtocolConst.BASIC_BAUD_RATE;
        /// <summary>
        /// Milliseconds.
        /// </summary>
        public const int RESPONSE_TIMEOUT = 1000;
        public const int THREAD_SLEEP_DLY3 = 300;
        public const int THREAD_SLEEP_DLY5 = 500;
        /// <summary>
        /// Largest message accepted, header included.
        /// </summary>
        public const int BUFF_SIZE_MSG = 2048;
        public const int GROUPS_PER_SET = ProtocolConst.NUM_SAMPLE_GRPS;
        /// <summary>
        /// Most trend records asked from the QT display in one request.
        /// </summary>
        public const int MAX_QTD_TRENDS = 16;

        /// <summary>
        /// Loaded by ParseSettings("") while no file or trip unit supplies the settings. It holds
        /// every element the Load* methods read for any firmware release and unit type, with values
        /// inside the Ranges limits of each unit type for this 800 A CT: LT, ST and Instantaneous on,
        /// residual GF tripping, every other function and every relay alarm off.
        /// </summary>
        public static XElement DEFAULT_SETTINGS = new XElement("TripUnit",
            new XElement("SystemSettings",
                new XElement("CTRating", 800),
                new XElement("CTSecondary", 100),
                new XElement("CTNeutral", 800),
                new XElement("CTNeutralSec", 100),
                new XElement("Frequency", 60),
                new XElement("BkrPosCntType", 0),
                new XElement("PowerDirection", 0),
                new XElement("CTAutoPolarity", 0),
                new XElement("PowerDemandPeriod", 15),
                new XElement("BreakerL", 0),
                new XElement("HPCDevice", 0)),
            new XElement("Settings",
                new XElement("LTEnabled", 1),
                new XElement("LTPickup", 8000),
                new XElement("LTDelay", 40),
                new XElement("LTThermMem", 0),
                new XElement("STEnabled", 1),
                new XElement("STPickup", 4000),
                new XElement("STDelay", 10),
                new XElement("STI2T", 0),
                new XElement("GFType", 1),
                new XElement("GFPickup", 400),
                new XElement("GFDelay", 10),
                new XElement("GFI2T", 0),
                new XElement("GFAlarm", 0),
                new XElement("GFQTType", 0),
                new XElement("GFQTPickup", 400),
                new XElement("QTInstPickup", 2400),
                new XElement("InstantEnabled", 1),
                new XElement("InstantPickup", 8000),
                new XElement("NOLEnabled", 0),
                new XElement("NOLPickup", 8000),
                new XElement("NOLDelay", 40),
                new XElement("NOLThermMem", 0),
                new XElement("NeutralProtPercent", 0),
                new XElement("UVTripEnabled", 0),
                new XElement("UVPickup", 360),
                new XElement("UVDelay", 5),
                new XElement("UVPickupAlarm", 0),
                new XElement("UVDelayAlarm", 5),
                new XElement("OVTripEnabled", 0),
                new XElement("OVPickup", 500),
                new XElement("OVDelay", 5),
                new XElement("OVPickupAlarm", 0),
                new XElement("OVDelayAlarm", 5),
                new XElement("PhaseLossEnabled", 0),
                new XElement("PhaseLossDelay", 5),
                new XElement("PhaseLossAlarmEnabled", 0),
                new XElement("NegSeqOV", 10),
                new XElement("SystemRotation", 1),
                new XElement("RPMode", 0),
                new XElement("RPPickup", 100),
                new XElement("RPDelay", 5),
                new XElement("SBThreshold", 33),
                new XElement("ForcedTripEn", 0),
                new XElement("RemoteEnabled", 0),
                new XElement("CurrentAlarm", 0),
                new XElement("QTCtrlEnabled", 0),
                new XElement("ProgRelay", 0),
                new XElement("ZoneBlockST", 0),
                new XElement("ZoneBlockInst", 0),
                new XElement("ZoneBlockGF", 0),
                new XElement("UBMode", 0),
                new XElement("UBPickup", 20),
                new XElement("UBDelay", 10),
                new XElement("CTOpenAlarmEnabled", 0),
                new XElement("ShuntCloseEnabled", 0),
                new XElement("ProgRelay2", 0),
                new XElement("ZoneBlockST2", 0),
                new XElement("ZoneBlockInst2", 0),
                new XElement("ZoneBlockGF2", 0),
                new XElement("AROvd", 0), new XElement("AROvd2", 0),
                new XElement("ARTrip", 0), new XElement("ARTrip2", 0),
                new XElement("ARError", 0), new XElement("ARError2", 0),
                new XElement("ARActuatorOpen", 0), new XElement("ARActuatorOpen2", 0),
                new XElement("ARSlugBrkr", 0), new XElement("ARSlugBrkr2", 0),
                new XElement("ARGroundFault", 0), new XElement("ARGroundFault2", 0),
                new XElement("ARUnderVoltage", 0), new XElement("ARUnderVoltage2", 0),
                new XElement("AROverVoltage", 0), new XElement("AROverVoltage2", 0),
                new XElement("ARPhaseLoss", 0), new XElement("ARPhaseLoss2", 0),
                new XElement("ARPhaseUnbalance", 0), new XElement("ARPhaseUnbalance2", 0),
                new XElement("ARReversePower", 0), new XElement("ARReversePower2", 0),
                new XElement("ARServiceReminder", 0), new XElement("ARServiceReminder2", 0),
                new XElement("ARCurrentAlarm", 0), new XElement("ARCurrentAlarm2", 0),
                new XElement("ARReversedCT", 0), new XElement("ARReversedCT2", 0),
                new XElement("ARCTOpenCircuit", 0), new XElement("ARCTOpenCircuit2", 0)),
            new XElement("ModbusSettings",
                new XElement("ModbusEnabled", 0),
                new XElement("RS485Addr", 1),
                new XElement("RS485BaudRate", 1),
                new XElement("RS485Parity", 0),
                new XElement("ModbusReplyDelay", 2)),
            new XElement("NetworkConfig"));
    }
}
