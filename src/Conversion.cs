/*
 * Translates raw relay register contents into the status and alarm words the program uses. Each
 * register layout, AlarmsRegs1 and AlarmsRegs2, has its own ConvertStatusTU and ConvertRelayAlarms
 * overload. These test single register bits and OR the matching StatusTuResp, STATUS_TU_MASK or
 * RelayAlarmsResp flags into a new result. The AlarmsRegs2 status conversion also takes a SwVer
 * built by ConvertSwVer, because one status bit and one mask bit depend on the version. No state
 * is kept, so the methods can be called in any order.
 */
using System;
using MODBUS;

namespace ELVOVIO
{
    public static class Conversion
    {
        public static StatusTU ConvertStatusTU(AlarmsRegs1 alarms1, bool qt, bool vdm)
        {
            StatusTU statusTu = new StatusTU();

            // For this layout, relay and ready are set whatever the register holds, and the
            // remaining flags are OR-ed on top.
            statusTu.Status = (UInt32)StatusTuResp.STATUS_TU_RELAY;
            statusTu.Status |= (UInt32)StatusTuResp.STATUS_TU_READY;
            // This test is inverted: subscription expired is reported when the bit selected by
            // Support.BIT(8) is clear, not when it is set.
            statusTu.Status |= (UInt32)((alarms1.Alarms & Support.BIT(8)) == 0 ? StatusTuResp.STATUS_TU_SUBSCRIPTION_EXPIRED : 0);
            statusTu.Status |= (UInt32)(qt ? StatusTuResp.STATUS_TU_AC_FAULTS_QT : 0);
            statusTu.Status |= (UInt32)(vdm ? StatusTuResp.STATUS_TU_AC_FAULTS_VDM : 0);

            statusTu.Mask = (UInt32)STATUS_TU_MASK.STATUS_TU_MASK_RELAY | (UInt32)STATUS_TU_MASK.STATUS_TU_MASK_SUBSCRIPTION_EXPIRED;
            
            return statusTu;
        }

        public static RelayAlarms ConvertRelayAlarms(AlarmsRegs1 alarms1)
        {
            RelayAlarms relAlarms = new RelayAlarms();
            relAlarms.Alarms  = ((alarms1.Alarms & Support.BIT(0)) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_EARTH_FAULT : (ushort)0);
            relAlarms.Alarms |= ((alarms1.Alarms & Support.BIT(1)) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_AC_FAILED : (ushort)0);
            relAlarms.Alarms |= ((alarms1.Alarms & Support.BIT(3)) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_RATE_FAULT : (ushort)0);
            // Either of two register bits raises the single calc-fault alarm, so the two causes
            // can't be told apart afterwards.
            relAlarms.Alarms |= ((alarms1.Alarms & (Support.BIT(4) | Support.BIT(6))) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_CALC_FAULT : (ushort)0);

            return relAlarms;
        }

        public static StatusTU ConvertStatusTU(AlarmsRegs2 alarms2, SwVer ver, bool commissioned)
        {
            StatusTU statusTu = new StatusTU();

            // This layout starts from bt-unsecured rather than relay, and ready comes only from
            // the commissioned argument.
            statusTu.Status = (UInt32)StatusTuResp.STATUS_TU_BT_UNSECURED;
            statusTu.Status |= (UInt32)(commissioned ? StatusTuResp.STATUS_TU_READY : 0);
            statusTu.Status |= (UInt32)((alarms2.Alarms0 & 0x8000) != 0 ? StatusTuResp.STATUS_TU_SIGNAL_BAD: 0);
            statusTu.Status |= (UInt32)((alarms2.Alarms0 & 0x0100) != 0 ? StatusTuResp.STATUS_TU_OPEN_CIRCUIT : 0);
            statusTu.Status |= (UInt32)((alarms2.Alarms0 & 0x4000) != 0 ? StatusTuResp.STATUS_TU_TRIPPED : 0);
            // Bit 0x0040 flips meaning with the version, since && binds tighter than ||. Below
            // REL_2_VERSION a set bit reports breaker position, and from REL_2_VERSION on a clear
            // bit does. For example, with the bit set, an older version gets the flag and a newer
            // one doesn't.
            statusTu.Status |= (UInt32)((alarms2.Alarms0 & 0x0040) != 0 && ver < ModbusConst.REL_2_VERSION ||
                                        (alarms2.Alarms0 & 0x0040) == 0 && ver >= ModbusConst.REL_2_VERSION ?
                                         StatusTuResp.STATUS_TU_BREAKER_POSITION : 0);
            statusTu.Status |= (UInt32)((alarms2.Alarms1 & 0x0010) != 0 ? StatusTuResp.STATUS_TU_PAIRING: 0);
            // ConvertRelayAlarms(AlarmsRegs2) also reads bits 0x0004 and 0x0008, as rate fault and
            // calc fault, so one register value raises both this status flag and an alarm.
            statusTu.Status |= (UInt32)((alarms2.Alarms0 & 0x0004) != 0 ? StatusTuResp.StatusTu_HARD_SET : 0);
            statusTu.Status |= (UInt32)((alarms2.Alarms0 & 0x0008) != 0 ? StatusTuResp.STATUS_TU_CHANGE_NAME : 0);

            statusTu.Mask = (UInt32)(STATUS_TU_MASK.STATUS_TU_MASK_BT_PARING |
                                     STATUS_TU_MASK.STATUS_TU_MASK_SECURE | 
                                     STATUS_TU_MASK.STATUS_TU_MASK_RELAY |
                                     STATUS_TU_MASK.STATUS_TU_MASK_TRIPPED);
            // This is gated on REL_BREAKER_POSITION, a separate threshold from the REL_2_VERSION
            // used for the breaker status bit.
            statusTu.Mask |= (UInt32)(ver >= ModbusConst.REL_BREAKER_POSITION ? STATUS_TU_MASK.STATUS_TU_MASK_CLOSE_OPEN_SWITCH : 0);
            statusTu.Mask |= (UInt32)(STATUS_TU_MASK.STATUS_TU_MASK_PARING_ACCEPTED |
                                      STATUS_TU_MASK.STATUS_TU_MASK_CHANGES_SENT |
                                      STATUS_TU_MASK.STATUS_TU_MASK_CHANGE_NAME);
            
            return statusTu;
        }

        public static RelayAlarms ConvertRelayAlarms(AlarmsRegs2 alarms2)
        {
            RelayAlarms relAlarms = new RelayAlarms();
            // The first line assigns with = so the word starts fresh, and each later line ORs in
            // one flag per tested bit.
            relAlarms.Alarms  = ((alarms2.Alarms0 & 0x0080) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_SETTINGS_FAULT : (ushort)0);
            relAlarms.Alarms |= ((alarms2.Alarms0 & 0x0001) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_EARTH_FAULT : (ushort)0);
            relAlarms.Alarms |= ((alarms2.Alarms0 & 0x2000) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_HARDWARE_FAULT : (ushort)0);
            relAlarms.Alarms |= ((alarms2.Alarms0 & 0x1000) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_OVERLOAD_FAULT : (ushort)0);
            relAlarms.Alarms |= ((alarms2.Alarms0 & 0x0004) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_RATE_FAULT : (ushort)0);
            relAlarms.Alarms |= ((alarms2.Alarms0 & 0x0008) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_CALC_FAULT : (ushort)0);
            relAlarms.Alarms |= ((alarms2.Alarms0 & 0x0002) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_AC_FAILED : (ushort)0);
            relAlarms.Alarms |= ((alarms2.Alarms0 & 0x0020) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_NO_PURPOSE : (ushort)0);
            relAlarms.Alarms |= ((alarms2.Alarms0 & 0x0010) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_LOAD_FAULT : (ushort)0);
            relAlarms.Alarms |= ((alarms2.Alarms0 & 0x0200) != 0 ? (ushort)RelayAlarmsResp.ALR_REL_EPROM_FAULT : (ushort)0);

            return relAlarms;
        }

        public static SwVer ConvertSwVer(byte[] ver)
        {
            // The array needs at least four bytes, or the indexing throws. Bytes go in swapped
            // pairs (1,0,3,2), each passed through Support.BcdToByte before the SwVer constructor.
            return new SwVer(Support.BcdToByte(ver[1]), Support.BcdToByte(ver[0]), Support.BcdToByte(ver[3]), Support.BcdToByte(ver[2]));
        }
    }
}
