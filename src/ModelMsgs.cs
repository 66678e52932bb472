/*
 * Implements a request/response message protocol on top of Model, over a USB or network link.
 * Outgoing requests are framed with a sequence number, a length and a checksum, then written by
 * SendMsg. Incoming bytes are joined into whole messages, checked, mapped from their response code
 * to a typed structure and handed to a handler that updates the presenter. Requests go through a
 * queue: QueueMsg sends at once only when no reply is pending. Each handled reply clears its
 * pending request and lets the next queued message go. A session starts with StartCommunication
 * queuing one version request; the trip unit's version reply runs StartProcessing, which queues
 * the startup set for the unit and connection point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// Builds on the queue _msgsToSend and the pending list _sentMsgs that Model provides. The
    /// request arrays declared below are shared instances: SendMsg writes a new Seq and checksum
    /// into their headers on every send, and SwitchUnit and StartCommunication rewrite their Dst. A
    /// change to one of these arrays therefore affects every later use of it.
    /// </summary>
    public class ModelMsgs : Model
    {
        /// <summary>
        /// Pairs each request code with every response code it may receive and the type that
        /// response is unmarshalled into. One request can have several responses, one per reply
        /// layout. IdentifyMsgElvoVioMsg looks only at the Response column and takes the first hit,
        /// so a response code must map to one type. CheckMsgList uses both columns to clear pending
        /// requests. Entries with a null type give no type to unmarshal into.
        /// </summary>
        readonly Tuple<ReqRspMatch, Type>[] MSG_RESP_FUNC =
        {
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_PERS,          MsgCode.RSP_PERS), typeof(MsgPers)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_PERS,          MsgCode.RSP4_PERS), typeof(MsgPers4)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SYS_SET,       MsgCode.RSP_SYS_SET), typeof(MsgSysSet1)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SYS_SET,       MsgCode.RSP4_SYS_SET), typeof(MsgSysSet4)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SETTINGS,      MsgCode.RSP_SETTINGS), typeof(MsgSettings1)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SETTINGS,      MsgCode.RSP2_SETTINGS), typeof(MsgSettings2)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SETTINGS,      MsgCode.RSP4_SETTINGS), typeof(MsgSettings4)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_TRIP_HIST,     MsgCode.RSP_TRIP_HIST), typeof(MsgRspTripHist1)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_TRIP_HIST,     MsgCode.RSP2_TRIP_HIST), typeof(MsgRspTripHist2)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_TRIP_HIST,     MsgCode.RSP3_TRIP_HIST), typeof(MsgRspTripHist3)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_TRIP_HIST,     MsgCode.RSP4_TRIP_HIST), typeof(MsgRspTripHist4)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_MODBUS,        MsgCode.RSP_MODBUS), typeof(MsgModbusConfig)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_MODBUS2,       MsgCode.RSP2_MODBUS), typeof(MsgModbusConfigQT)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SW_VER,        MsgCode.RSP_SW_VER), typeof(MsgRspSwVer)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SER_NUM,       MsgCode.RSP_SER_NUM), typeof(MsgSerNum)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_DYNAM,         MsgCode.RSP_DYNAM), typeof(MsgRspDynamics1)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_DYNAM,         MsgCode.RSP2_DYNAM), typeof(MsgRspDynamics2)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_DYNAM,         MsgCode.RSP3_DYNAM), typeof(MsgRspDynamics3)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_DYNAM,         MsgCode.RSP4_DYNAM), typeof(MsgRspDynamics4)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_STATUS_TU,     MsgCode.RSP_STATUS_TU), typeof(MsgStatusTU1)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_STATUS_TU,     MsgCode.RSP2_STATUS_TU), typeof(MsgStatusTU2)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_REL_ALARMS,    MsgCode.RSP_REL_ALARMS), typeof(MsgRspRelAlarms1)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_BRK_NAME,      MsgCode.RSP_BRK_NAME), typeof(MsgBrkName)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SAMPLES,       MsgCode.RSP_SAMPLES), typeof(MsgSamples1)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SAMPLES,       MsgCode.RSP2_SAMPLES), typeof(MsgSamples2)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SAMPLES,       MsgCode.RSP3_SAMPLES), typeof(MsgSamplesVI4)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SAMPLES,       MsgCode.RSP4_SAMPLES), typeof(MsgSamplesI4)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SAMPLES_RMS,   MsgCode.RSP_SAMPLES_RMS), typeof(MsgSamplesRMS1)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SAMPLES_RMS,   MsgCode.RSP2_SAMPLES_RMS), typeof(MsgSamplesRMS2)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SAMPLES_RMS,   MsgCode.RSP3_SAMPLES_RMS), typeof(MsgSamplesRMS3)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SAMPLES_RMS,   MsgCode.RSP3A_SAMPLES_RMS), typeof(MsgSamplesRMS3A)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SAMPLES_RMS,   MsgCode.RSP4_SAMPLES_RMS), typeof(MsgSamplesVI4RMS)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SAMPLES_RMS,   MsgCode.RSP4I_SAMPLES_RMS), typeof(MsgSamplesI4RMS)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SAMPLES_3RD,   MsgCode.RSP_SAMPLES_3RD), typeof(MsgSamplesThirdVI4RMS)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SAMPLES_3RD,   MsgCode.RSP4I_SAMPLES_3RD), typeof(MsgSamplesThirdI4RMS)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.REQ_BAUD_RATES,   MsgCode.RSP_BAUD_RATES), typeof(MsgRspBaudRates)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_SRV_INFO,     MsgCode.RSP_SRV_INFO), typeof(MsgRspServiceInfo)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_POWER_DEMAND, MsgCode.RSP_POWER_DEMAND), typeof(MsgRspPowerDemand)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.SET_STT,          MsgCode.RSP_STT_STATE), typeof(MsgRspSTTState)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.SET_STT2,         MsgCode.RSP_STT_STATE), typeof(MsgRspSTTState)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.REQ_NETWORK_CONFIG, MsgCode.RSP_NETWORK_CONFIG), typeof(MsgNetworkConfig)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_CONFIG,       MsgCode.RSP_CONFIG), typeof(MsgRspLogConfig)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_LOG,          MsgCode.RSP_LOG), typeof(MsgRspLog)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_BLE_UNITS,    MsgCode.RSP_BLE_UNITS), typeof(MsgRspBleUnits)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_QTD2_STATUS,  MsgCode.RSP_QTD2_STATUS), typeof(MsgRspQTD2Status)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_QTD2_TRENDS,  MsgCode.RSP_QTD2_TRENDS), typeof(MsgRspQTD2Trends)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.GET_QTD2_TRECORDS,MsgCode.RSP_QTD2_TRECORDS), typeof(MsgRspQTD2TRecords)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(34,                       35), null),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(26,                       27), null),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(47,                       48), null),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(10,                       11), null),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(0,                        0), null),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.ACK,              MsgCode.ACK), typeof(MsgACK)),
            new Tuple<ReqRspMatch, Type>(new ReqRspMatch(MsgCode.NAK,              MsgCode.NAK), typeof(MsgNAK))
        };

        /// <summary>
        /// Starts at the base rate and is replaced by ProcessBaudRates with the highest rate the
        /// device lists. When the device ACKs SET_BAUD_RATE, ProcessACKMsg passes this value to
        /// SetBaudRate, so the local port changes only after the device has accepted the new rate.
        /// </summary>
        private uint _baudRate = Settings.BASE_BAUDRATE;

        /// <summary>
        /// One shared version request is reused for every connection. StartCommunication sets its
        /// Dst before queuing it, and SwitchUnit may rewrite that Dst again, so its destination is
        /// whatever the last of these calls left.
        /// </summary>
        private ElvoVioMsg FIRST_MSG = new ElvoVioMsg(MsgCode.GET_SW_VER, 0, 1);

        /// <summary>
        /// StartProcessing places this baud-rate query ahead of STARTUP_MSGS_ELVOVIO_II only when
        /// the connection point is an LD address. It is also in the list that SwitchUnit retargets.
        /// </summary>
        private ElvoVioMsg[] STARTUP_MSGS_ELVOVIO_II_RATES =
        {
            new MsgGetBaudRates(new MsgHdr(MsgCode.REQ_BAUD_RATES,      0, 2))
        };

        /// <summary>
        /// Startup set for ELVOVIO_II and ELVOVIO_GF units. The serial number is asked from two
        /// destinations, so both the trip unit and the LD can answer; ProcessSerialNumberMsg sorts
        /// the replies by Src. StartProcessing queues the set in this order.
        /// </summary>
        private ElvoVioMsg[] STARTUP_MSGS_ELVOVIO_II =
        {
            new MsgGetSwVer(new MsgHdr(MsgCode.GET_SW_VER,          0, 2)),
            new MsgGetPers(new MsgHdr(MsgCode.GET_PERS,             0, 1)),
            new MsgGetSerNum(new MsgHdr(MsgCode.GET_SER_NUM,        0, 1)),
            new MsgGetSerNum(new MsgHdr(MsgCode.GET_SER_NUM,        0, 2)),
            new MsgGetBrkName(new MsgHdr(MsgCode.GET_BRK_NAME,      0, 1)),
            new MsgGetSysSet(new MsgHdr(MsgCode.GET_SYS_SET,        0, 1)),
            new MsgGetSettings(new MsgHdr(MsgCode.GET_SETTINGS,     0, 1)),
            new MsgGetStatus(new MsgHdr(MsgCode.GET_STATUS_TU,      0, 1))
        };

        /// <summary>
        /// Refresh set for ELVOVIO_II and ELVOVIO_GF. QueueUpdateReqs queues it, and GetSettings
        /// queues it too, after UPDATE_MSGS4 when the firmware is at least REL_4_VERSION.
        /// </summary>
        private ElvoVioMsg[] UPDATE_MSGS =
        {
            new MsgGetStatus(new MsgHdr(MsgCode.GET_STATUS_TU,      0, 1)),
            new MsgGetRelAlarms(new MsgHdr(MsgCode.GET_REL_ALARMS,  0, 1)),
            new MsgGetSysSet(new MsgHdr(MsgCode.GET_SYS_SET,        0, 1)),
            new MsgGetSettings(new MsgHdr(MsgCode.GET_SETTINGS,     0, 1)),
            new MsgGetModbusConfig(new MsgHdr(MsgCode.GET_MODBUS,   0, 1))
        };

        /// <summary>
        /// Power demand and service information requests, added by GetSettings only for firmware at
        /// or above REL_4_VERSION. SwitchUnit retargets them together with the other II arrays.
        /// </summary>
        private ElvoVioMsg[] UPDATE_MSGS4 =
        {
            new MsgGetPowerDemand(new MsgHdr(MsgCode.GET_POWER_DEMAND, 0, 1)),
            new MsgGetServiceInfo(new MsgHdr(MsgCode.GET_SRV_INFO,  0, 1))
        };

        /// <summary>
        /// Baud-rate query for the ELVOVIO_NW startup. SwitchUnit does not include this array or
        /// the other NW arrays, so their destinations stay as written here.
        /// </summary>
        private ElvoVioMsg[] STARTUP_MSGS_ELVOVIO_NW_RATES =
        {
            new MsgGetBaudRates(new MsgHdr(MsgCode.REQ_BAUD_RATES,      0, 15))
        };

        /// <summary>
        /// NW startup set, queued after STARTUP_MSGS_ELVOVIO_NW_RATES or after QTD2_MSGS, depending
        /// on the connection point chosen in StartProcessing.
        /// </summary>
        private ElvoVioMsg[] STARTUP_MSGS_ELVOVIO_NW =
        {
            new MsgGetSwVer(new MsgHdr(MsgCode.GET_SW_VER,          0, 19)),
            new MsgGetPers(new MsgHdr(MsgCode.GET_PERS,             0, 15)),
            new MsgGetSerNum(new MsgHdr(MsgCode.GET_SER_NUM,        0, 15)),
            new MsgGetBrkName(new MsgHdr(MsgCode.GET_BRK_NAME,      0, 15)),
            new MsgGetSysSet(new MsgHdr(MsgCode.GET_SYS_SET,        0, 15)),
            new MsgGetSettings(new MsgHdr(MsgCode.GET_SETTINGS,     0, 15)),
            new MsgGetStatus(new MsgHdr(MsgCode.GET_STATUS_TU,      0, 15)),
        };

        /// <summary>
        /// NW refresh set, used by both QueueUpdateReqs and GetSettings. Unlike the II path, it
        /// always carries the power demand and service info requests, with no firmware check.
        /// </summary>
        private ElvoVioMsg[] UPDATE_MSGS_ELVOVIO_NW =
        {
            new MsgGetPowerDemand(new MsgHdr(MsgCode.GET_POWER_DEMAND, 0, 15)),
            new MsgGetServiceInfo(new MsgHdr(MsgCode.GET_SRV_INFO,      0, 15)),
            new MsgGetStatus(new MsgHdr(MsgCode.GET_STATUS_TU,      0, 15)),
            new MsgGetRelAlarms(new MsgHdr(MsgCode.GET_REL_ALARMS,  0, 15)),
            new MsgGetSysSet(new MsgHdr(MsgCode.GET_SYS_SET,        0, 15)),
            new MsgGetSettings(new MsgHdr(MsgCode.GET_SETTINGS,     0, 15)),
            new MsgGetModbusConfig(new MsgHdr(MsgCode.GET_MODBUS,   0, 15))
        };

        /// <summary>
        /// Two version requests for two QTD2-side devices. StartProcessing prepends them when the
        /// connection point is the QT display, or a BLE unit of QTD2 display type, so
        /// ProcessFirmRevMsg can record their versions.
        /// </summary>
        private ElvoVioMsg[] QTD2_MSGS =
        {
            new MsgGetSwVer(new MsgHdr(MsgCode.GET_SW_VER, 0, 22)),
            new MsgGetSwVer(new MsgHdr(MsgCode.GET_SW_VER, 0, 36))
        };

        /// <summary>
        /// Assembly buffer for waveforms that arrive in three parts. Each third reply fills one
        /// third of the array, and the buffer is handed on only when the part with index 2 arrives,
        /// so the parts must come in order 0, 1, 2, as QueueSmpReqs and QueueSmpRmsReqs queue them.
        /// </summary>
        private SampleSet[] _samples = new SampleSet[Waveforms.SAMPLES_ARRAY_SIZE];

        public ModelMsgs()
        {
        }

        /// <summary>
        /// The connection type argument is not looked at; every connection type delivers received
        /// bytes to DataReceivedMsgs.
        /// </summary>
        public override void SetComCallback(CommIntf.CONNECTION type)
        {
            _commIntf.SetComCallback(DataReceivedMsgs); 
        }

        /// <summary>
        /// Resets the queue and updates, retargets the shared messages for _unit, then queues only
        /// FIRST_MSG. Nothing else is queued until the trip unit's version reply reaches
        /// ProcessFirmRevMsg, which calls StartProcessing. No message is queued for USB or NET in
        /// download-only mode, or for other connection types unless the connection point is the QT
        /// comm port.
        /// </summary>
        protected override void StartCommunication(bool change = false)
        {
            // The base call always receives false, whatever change holds here; change only decides
            // whether the presenter is reconfigured below.
            base.StartCommunication(false);

            // Drops requests still waiting in the queue from an earlier session, so the version
            // request is not held behind them.
            _msgsToSend.Clear();

            _presenter.StartUpdates(false, false);

            // Must run before FIRST_MSG is queued, because it may rewrite FIRST_MSG.Hdr.Dst and
            // the shared startup arrays for the current unit type.
            SwitchUnit(_unit);

            // msg refers to the shared FIRST_MSG itself, not a copy, so the Dst set below stays on
            // that object for later sessions and for SwitchUnit.
            ElvoVioMsg msg = FIRST_MSG;
            if (_connectionPoint == Settings.INTF_QT_COMM_PORT)
            {
                // On the QT comm port the version request goes to the QT IM address, regardless of
                // connection type or download-only mode.
                msg.Hdr.Dst = Settings.DEV_QTIM_ADR;
                QueueMsg(msg);
            }
            else
            {
                if (_connection == CommIntf.CONNECTION.USB || 
                    _connection == CommIntf.CONNECTION.NET)
                {
                    if (!DwnldOnly)
                    {
                        if (change)
                        {
                            // Only a restart from a BLE pairing or a QTD2 status reply passes
                            // change as true, and only then is the presenter reconfigured for the
                            // connection.
                            _presenter.ReconfigureUnit(_connection);
                        }
                        // The unit type value is sent as the destination address, so the trip unit
                        // that answers sets off StartProcessing.
                        msg.Hdr.Dst = (byte)_unit;
                        QueueMsg(msg);
                    }
                }

            }
        }

        /// <summary>
        /// Runs after the trip unit reports its firmware version. It queues the startup requests
        /// for the pair of unit address and connection point, then starts the presenter timers. In
        /// download-only mode, or for connections other than USB and NET, it does nothing.
        /// </summary>
        private void StartProcessing()
        {
            if (_connection == CommIntf.CONNECTION.USB ||
                _connection == CommIntf.CONNECTION.NET)
            {
                if (!DwnldOnly)
                {
                    // Clears anything queued since the version request, so the startup set is sent
                    // in the order built here.
                    _msgsToSend.Clear();

                    ElvoVioMsg[] msgs = null;

                    // The key puts the unit byte in the high 8 bits and the connection point in
                    // the low 8. A unit byte of 0x12 and a point of 0x34 would give 0x1234, which
                    // is matched against the same shift-and-or of the Settings constants.
                    switch(((byte)_unit << 8) | _connectionPoint)
                    {
                        case (Settings.DEV_TU_ADR << 8)   | Settings.DEV_LD_ADR:
                        case (Settings.DEV_TU_ADR2 << 8)  | Settings.DEV_LD_ADR2:
                            // A direct LD connection first asks for the supported baud rates.
                            // ProcessBaudRates may then raise the link speed before the remaining
                            // startup replies arrive.
                            msgs = STARTUP_MSGS_ELVOVIO_II_RATES.Concat(STARTUP_MSGS_ELVOVIO_II).ToArray();
                            break;
                        case (Settings.DEV_TU_ADR << 8)   | Settings.DEV_QTDISPLAY_ADR:
                        case (Settings.DEV_TU_ADR2 << 8)  | Settings.DEV_QTDISPLAY_ADR:
                            msgs = QTD2_MSGS.Concat(STARTUP_MSGS_ELVOVIO_II).ToArray();
                            break;
                        case (Settings.DEV_TU_ADR << 8)   | Settings.DEV_QTD_BLE_ADR:
                        case (Settings.DEV_TU_ADR2 << 8)  | Settings.DEV_QTD_BLE_ADR:
                            // For BLE, the QTD2 version requests are added only when the selected
                            // BLE unit is a QTD2 display. Otherwise the shared startup array
                            // itself is used, not a copy.
                            msgs = SelectedBleUnit.Type == Settings.ADR_QTD2_DISPLAY ? 
                                QTD2_MSGS.Concat(STARTUP_MSGS_ELVOVIO_II).ToArray() : 
                                STARTUP_MSGS_ELVOVIO_II;
                            break;
                        case (Settings.DEV_TU_ADR1 << 8)  | Settings.DEV_TU_ADR1:
                            msgs = STARTUP_MSGS_ELVOVIO_NW_RATES.Concat(STARTUP_MSGS_ELVOVIO_NW).ToArray();
                            break;
                        case (Settings.DEV_TU_ADR1 << 8)  | Settings.DEV_QTDISPLAY_ADR:
                            msgs = QTD2_MSGS.Concat(STARTUP_MSGS_ELVOVIO_NW).ToArray();
                            break;
                        case (Settings.DEV_TU_ADR1 << 8)  | Settings.DEV_QTD_BLE_ADR:
                            msgs = SelectedBleUnit.Type == Settings.ADR_QTD2_DISPLAY ? 
                                QTD2_MSGS.Concat(STARTUP_MSGS_ELVOVIO_NW).ToArray() :
                                STARTUP_MSGS_ELVOVIO_NW;
                            break;
                    }
                    // Each QueueMsg call sends at once only if nothing is pending; the others wait
                    // in _msgsToSend and are released one per reply by ProcessTripUnitMsg.
                    foreach (ElvoVioMsg msg in msgs)
                    {
                        QueueMsg(msg);
                    }

                    // Timers start only after the whole startup set is queued, so their periodic
                    // requests line up behind it.
                    _presenter.StartTimers();
                }
            }
        }

        /// <summary>
        /// Disconnects the base first. Then, if a USB port is still open, it sends one last message
        /// to the connection point and reads the answer synchronously. The result becomes whether
        /// that answer was an ACK, replacing the base result. Connection point and connection are
        /// reset in every case.
        /// </summary>
        public override bool Disconnect()
        {
            bool ret = base.Disconnect();

            if (_connection == CommIntf.CONNECTION.USB && _commIntf.IsOpen())
            {
                // With Async off, SendMsg no longer records the request as pending, and the reply
                // is read here directly by ReadResponse instead of through the queue.
                _commIntf.Async = false;
                Thread.Sleep(Settings.THREAD_SLEEP_DLY3);
                if (_connectionPoint == Settings.INTF_QTD_BLE)
                {
                    // Over the BLE interface the dongle is told to drop its BLE link before the
                    // port closes.
                    SendMsg(new MsgBleDisconnect(new MsgHdr(MsgCode.BLE_DISCONNECT, 0, _connectionPoint, Settings.ADR_PCSW)));
                    ret = ReadResponse(true)?.GetType() == typeof(MsgACK);
                }
                else if (_connectionPoint != Settings.ADR_QTD2_DISPLAY)
                {
                    // Other connection points, except the QTD2 display, are returned to the base
                    // baud rate, so the next connection can start at that speed.
                    SendMsg(new MsgSetBaudRate(new MsgHdr(0, _connectionPoint, Settings.ADR_PCSW), Settings.BASE_BAUDRATE));
                    ret = ReadResponse(true)?.GetType() == typeof(MsgACK);
                }
            }

            // Cleared only after the messages above, because SendMsg and ReadResponse still read
            // _connection and _connectionPoint.
            _connectionPoint = 0;
            _connection = CommIntf.CONNECTION.NONE;

            return ret;
        }

        /// <summary>
        /// Used when a QTD2 status reply carries the NO_TRIP flag. It sets the new unit type,
        /// clears the known versions, retargets the shared messages and reconfigures the presenter.
        /// It then discards the queue and sends CONNECT. The ACK to CONNECT, handled in
        /// ProcessACKMsg, calls StartCommunication.
        /// </summary>
        private void Reconnect(MODBUS.UNIT_TYPE unit)
        {
            UnitType = unit;
            ClearVersions();
            SwitchUnit(unit);
            _presenter.ReconfigureUnit(_connection);
            _msgsToSend.Clear();
            // Sent directly rather than through QueueMsg, so CONNECT goes out even while a request
            // is pending. In async mode it is recorded as pending like any other request.
            SendMsg(new MsgConnect(new MsgHdr(MsgCode.CONNECT, 0, (byte)unit, Settings.ADR_PCSW)));
        }

        /// <summary>
        /// Rewrites, in place, the Dst of the shared startup and update messages. ELVOVIO_GF moves
        /// trip unit and LD addresses to DEV_TU_ADR2 and DEV_LD_ADR2, and ELVOVIO_II moves them
        /// back. Any other unit leaves them unchanged.
        /// </summary>
        private void SwitchUnit(MODBUS.UNIT_TYPE unit)
        {
            // Only FIRST_MSG and the II arrays are collected. The NW arrays, QTD2_MSGS and
            // messages built on the fly are not retargeted.
            List <ElvoVioMsg> msgs = new List<ElvoVioMsg> { FIRST_MSG };
            msgs.AddRange(STARTUP_MSGS_ELVOVIO_II_RATES);
            msgs.AddRange(STARTUP_MSGS_ELVOVIO_II);
            msgs.AddRange(UPDATE_MSGS);
            msgs.AddRange(UPDATE_MSGS4);

            foreach (ElvoVioMsg msg in msgs)
            {
                if (unit == MODBUS.UNIT_TYPE.ELVOVIO_GF)
                {
                    if (msg.Hdr.Dst == Settings.DEV_TU_ADR)
                    {
                        msg.Hdr.Dst = Settings.DEV_TU_ADR2;
                    }
                    if (msg.Hdr.Dst == Settings.DEV_LD_ADR)
                    {
                        msg.Hdr.Dst = Settings.DEV_LD_ADR2;
                    }
                }

                if (unit == MODBUS.UNIT_TYPE.ELVOVIO_II)
                {
                    if (msg.Hdr.Dst == Settings.DEV_TU_ADR2)
                    {
                        msg.Hdr.Dst = Settings.DEV_TU_ADR;
                    }
                    if (msg.Hdr.Dst == Settings.DEV_LD_ADR2)
                    {
                        msg.Hdr.Dst = Settings.DEV_LD_ADR;
                    }
                }
            }
        }

        /// <summary>
        /// Callback from the comm interface for each received chunk. Empty chunks are dropped;
        /// others are handed to the presenter's CompleteMessage.
        /// </summary>
        private void DataReceivedMsgs(ref byte[] data)
        {
            if (data.Length > 0)
            {
                _presenter.CompleteMessage(ref data);
            }
        }

        /// <summary>
        /// Frames and writes one message. It sets the next sequence number and computes the
        /// checksum with the checksum field zeroed. It then serializes again so the checksum is
        /// included, trims the bytes to header plus Length, logs, and writes by connection type.
        /// retry is stored with the pending entry so CheckMsgTimeout and ProcessNAKMsg can count
        /// resends.
        /// </summary>
        protected override void SendMsg(ElvoVioMsg msg, int retry = 0)
        {
            try
            {

                // _msgSeq is incremented on every send, including resends and ACK/NAK, so a resent
                // message carries a new Seq. ACK and NAK replies are matched against the Seq of
                // the latest send.
                msg.Hdr.Seq = _msgSeq++;
                // The checksum field must be zero while the checksum is computed. ReadResponse and
                // VerifyMessage zero the same two bytes before recomputing, so both sides checksum
                // the same bytes.
                msg.Hdr.ChkSum = 0;
                byte[] data = Support.StructureToByteArray(msg);
                // Only header plus Length bytes are covered. With an 8-byte header and Length 6,
                // the checksum covers bytes 0 to 13.
                msg.Hdr.ChkSum = Support.GetChecksum(ref data, 0, Marshal.SizeOf(typeof(MsgHdr)) + msg.Hdr.Length);
                // A second serialization is needed because the first byte array was taken before
                // ChkSum was set.
                data = Support.StructureToByteArray(msg);

                // The marshalled structure can be longer than the part in use. Resizing keeps only
                // header plus Length bytes, which is exactly what the checksum covers and what the
                // receiver reads.
                Array.Resize(ref data, Marshal.SizeOf(typeof(MsgHdr)) + msg.Hdr.Length);

                // For MsgPrgAppProg and MsgBlePIN only the header is logged, followed by "...", so
                // the body of these messages does not appear in the log.
                bool hideBody = msg.GetType() == typeof(MsgPrgAppProg) || msg.GetType() == typeof(MsgBlePIN);
                _logWriter.log("Sent: " + ObjectDumper.Write(hideBody ? msg.Hdr : (object)msg) + (hideBody ? " ..." : ""));

                // An unknown connection type is reported through IntfPortError, but the code below
                // still runs for it; with neither USB nor NET nothing is recorded as pending.
                if (_connection == CommIntf.CONNECTION.USB)
                {
                    _commIntf.WriteBytes(ref data);
                }
                else if (_connection == CommIntf.CONNECTION.NET)
                {
                    _commIntf.SendData(ref data);
                }
                else
                {
                    IntfPortError("No interface selected");
                }


                // Requests are tracked only when replies come back through the callback: async USB
                // or any NET link. Synchronous USB sends are not tracked, so they neither block
                // the queue nor time out; their replies are read with ReadResponse.
                if ((_connection == CommIntf.CONNECTION.USB && _commIntf.Async) ||
                    (_connection == CommIntf.CONNECTION.NET))
                {
                    // ACK and NAK get no reply, so tracking them would hold the queue until
                    // CheckMsgTimeout expired them.
                    if (msg.Hdr.Type != MsgCode.ACK && msg.Hdr.Type != MsgCode.NAK)
                    {
                        _sentMsgs.Add(new SentMsgElem(DateTime.Now, msg, retry));
                    }
                }
            }
            catch (Exception e)
            {
                // This one HResult is only written to the log with the interface name and message.
                // Any other exception goes to IntfPortError.
                if (e.HResult == unchecked((int)0x80070079))
                {
                    _logWriter.log(String.Format("Send Error on {0} - {1}", 
                        _commIntf.GetName(), 
                        e.Message.TrimEnd()));
                }
                else
                { 
                    IntfPortError(e);
                }
            }
        }

        /// <summary>
        /// Blocking read of one message, used on USB with Async off. It reads the header with a
        /// timeout, checks that the full length fits BUFF_SIZE_MSG, reads the body and checks the
        /// checksum. It returns the typed message, or null on any failure or for any connection
        /// other than USB. quiet suppresses the error reports.
        /// </summary>
        public override ElvoVioMsg ReadResponse(bool quiet = false)
        {
            ElvoVioMsg rsp = null;
            try
            {
                if (_connection == CommIntf.CONNECTION.USB)
                {
                    // Only the QT comm port gets a 100 ms pause before reading; other points read
                    // at once.
                    Thread.Sleep(_connectionPoint == Settings.INTF_QT_COMM_PORT ? 100 : 0);
                    byte[] data = new byte[Marshal.SizeOf(typeof(MsgHdr))];
                    // cnt is the number of header bytes that arrived within RESPONSE_TIMEOUT.
                    // Fewer than a full header is reported as "No Response".
                    ushort cnt = (ushort)_commIntf.GetInputBytes(ref data, 0, Marshal.SizeOf(typeof(MsgHdr)), Settings.RESPONSE_TIMEOUT);

                    if (cnt == Marshal.SizeOf(typeof(MsgHdr)))
                    {
                        MsgHdr hdr = (MsgHdr)Support.RawDataToObject(ref data, typeof(MsgHdr));

                        // Rejects a header whose Length would take the message past BUFF_SIZE_MSG,
                        // before any body bytes are read.
                        if (Marshal.SizeOf(typeof(MsgHdr)) + hdr.Length <= Settings.BUFF_SIZE_MSG)
                        {
                            Array.Resize(ref data, Marshal.SizeOf(typeof(MsgHdr)) + hdr.Length);
                            // The body is read into the same buffer, just after the header. It
                            // must fill exactly hdr.Length bytes, or the read counts as invalid.
                            cnt = (ushort)_commIntf.GetInputBytes(ref data, Marshal.SizeOf(typeof(MsgHdr)), hdr.Length);
                            if (cnt == hdr.Length)
                            {
                                LogMessage("Rcvd: ", ref data);

                                // The received checksum is already held in hdr.ChkSum, so the two
                                // bytes in data can be zeroed to rebuild what the sender fed into
                                // GetChecksum.
                                int chkSumIndx = (int)Marshal.OffsetOf(typeof(MsgHdr), "ChkSum");
                                data[chkSumIndx] = 0;
                                data[chkSumIndx + 1] = 0;

                                // Unlike SendMsg, the checksum here covers the whole buffer, which
                                // after the resize is header plus Length bytes.
                                if (hdr.ChkSum == Support.GetChecksum(ref data, 0, data.Length))
                                {
                                    rsp = (ElvoVioMsg)IdentifyMsg(ref data);
                                }
                                else if (!quiet)
                                {
                                    CommunicationError("Checksum Error!!!");
                                }
                            }
                            else if (!quiet)
                            {
                                CommunicationError(String.Format("Invalid Read Length - {0} / {1}", cnt, data.Length));
                            }
                        }
                        else if (!quiet)
                        {
                            CommunicationError(String.Format("Invalid Message Length - {0}",
                                Marshal.SizeOf(typeof(MsgHdr)) + hdr.Length));
                        }
                    }
                    else if (!quiet)
                    {
                        CommunicationError(String.Format("No Response - {0}", cnt));
                    }
                }
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }

            return rsp;
        }

        /// <summary>
        /// Override used by ReadResponse and ProcessTripUnitMsg to turn a raw buffer into a typed
        /// message.
        /// </summary>
        protected override object IdentifyMsg(ref byte[] message)
        {
            return IdentifyMsgElvoVioMsg(ref message);
        }

        /// <summary>
        /// Finds the first MSG_RESP_FUNC row whose Response equals the header's Type and unmarshals
        /// the whole buffer into that row's type. When no row matches, or the matching row has no
        /// type, a null Type is passed on to Support.RawDataToObject.
        /// </summary>
        private ElvoVioMsg IdentifyMsgElvoVioMsg(ref byte[] message)
        {
            MsgHdr hdr = (MsgHdr)Support.RawDataToObject(ref message, typeof(MsgHdr));

            // ToList copies the table on every call; Find returns null when nothing matches, which
            // the ?. below passes on as a null type.
            Tuple<ReqRspMatch, Type> resp = MSG_RESP_FUNC.ToList().Find(delegate (Tuple<ReqRspMatch, Type> t)
                { return t.Item1.Response == hdr.Type; });

            return (ElvoVioMsg)Support.RawDataToObject(ref message, resp?.Item2);
        }

        /// <summary>
        /// Checks one complete message before it is processed. A length mismatch or a bad checksum
        /// gets a NAK and clears the pending request. A wrong destination or a nonzero version gets
        /// a NAK too. Any failure returns false, so CompleteMessage drops the message.
        /// </summary>
        private bool VerifyMessage(ref byte[] rawMessage)
        {
            bool ret = true;

            MsgHdr hdr = (MsgHdr)Support.RawDataToObject(ref rawMessage, typeof(MsgHdr));

            // When GetMsgObject gives a string, the message is reported as an unrecognized type
            // and no NAK is sent.
            object msg = GetMsgObject(ref rawMessage);

            if (hdr != null && msg != null)
            {
                if (msg.GetType() != typeof(string))
                {
                    // The structure size for the type must equal header plus Length. With an
                    // 8-byte header, a 30-byte structure needs Length 22.
                    if (Marshal.SizeOf(msg) == Marshal.SizeOf(typeof(MsgHdr)) + hdr.Length)
                    {
                        int chkSumIndx = (int)Marshal.OffsetOf(typeof(MsgHdr), "ChkSum");
                        rawMessage[chkSumIndx] = 0;
                        rawMessage[chkSumIndx + 1] = 0;

                        // After the size check this range is the whole message, so zeroing the two
                        // checksum bytes first gives the same input the sender used.
                        if (hdr.ChkSum != Support.GetChecksum(ref rawMessage, 0, Marshal.SizeOf<MsgHdr>(hdr) + hdr.Length))
                        {
                            SendNAKMsg(hdr.Src, hdr.Seq, MsgErrorList.ERR_CHK_SUM);
                            // Removes the pending request that this reply answers. CheckMsgTimeout
                            // will then neither resend it nor report a timeout for it.
                            CheckMsgList(hdr);
                            CommunicationError("Checksum Error!");
                            ret = false;
                        }
                    }
                    else
                    {
                        // A size mismatch is answered with ERR_PARAM_LEN, and the checksum is not
                        // checked at all.
                        SendNAKMsg(hdr.Src, hdr.Seq, MsgErrorList.ERR_PARAM_LEN);
                        CheckMsgList(hdr);
                        CommunicationError(String.Format("Invalid Message Length - {0} / {1}",
                            Marshal.SizeOf<MsgHdr>(hdr) + hdr.Length, Marshal.SizeOf(msg)));
                        ret = false;
                    }

                    // Destination and version are checked even after a length or checksum failure,
                    // so one message can draw several NAKs. Accepted destinations are DEV_PCSW and
                    // ADR_ELVOVIO3. Any protocol Version above 0 is refused.
                    if (hdr.Dst != Settings.DEV_PCSW && hdr.Dst != Settings.ADR_ELVOVIO3)
                    {
                        SendNAKMsg(hdr.Src, hdr.Seq, MsgErrorList.ERR_ADR);
                        CommunicationError("Invalid Destination Address");
                        ret = false;
                    }

                    // Only version 0 is accepted; a message with a higher version is refused even
                    // if every other check passed.
                    if (hdr.Version > 0)
                    {
                        SendNAKMsg(hdr.Src, hdr.Seq, MsgErrorList.ERR_VERSION);
                        CommunicationError("Not Supported Protocol Version");
                        ret = false;
                    }
                }
                else
                {
                    // An unrecognized type gets no NAK and leaves the pending list unchanged.
                    ShowError("Unrecognized Message Type: " + hdr.Type.ToString(), true);
                    ret = false;
                }
            }
            else
            {
                // Reached when the header or the message object is null; the bytes are dropped
                // with no NAK.
                CommunicationError("Invalid Message Buffer");
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Appends each chunk to _completeInputBuffer and takes every complete message it holds.
        /// With an 8-byte header and Length 20, 40 buffered bytes give a 28-byte message and
        /// 12 bytes kept for the next one. CheckMsgTimeout empties the buffer on any timeout.
        /// </summary>
        public override void CompleteMessage(ref byte[] rawMessage)
        {
            try
            {
                // New bytes go after any partial message left from earlier chunks, so a message
                // split across chunks is rebuilt in order.
                int length = _completeInputBuffer.Length;
                Array.Resize(ref _completeInputBuffer, length + rawMessage.Length);
                rawMessage.CopyTo(_completeInputBuffer, length);

                MsgHdr hdr = null;

                // Fewer bytes than a header cannot be parsed yet; hdr stays null and the bytes
                // wait for the next chunk.
                if (_completeInputBuffer.Length >= Marshal.SizeOf(typeof(MsgHdr)))
                {
                    hdr = (MsgHdr)Support.RawDataToObject(ref _completeInputBuffer, typeof(MsgHdr));
                }

                // Each pass takes one complete message off the front of the buffer. It stops when
                // the rest is shorter than the header, or than the length the current header
                // declares.
                while (hdr != null && _completeInputBuffer.Length >= Marshal.SizeOf(typeof(MsgHdr)) + hdr.Length)
                {
                    // The logged bytes are the whole buffer, which may include later messages, not
                    // just the one being taken.
                    LogMessage("Rcvd: ", ref _completeInputBuffer);

                    byte[] msg = new byte[Marshal.SizeOf(typeof(MsgHdr)) + hdr.Length];
                    Array.Copy(_completeInputBuffer, msg, msg.Length);

                    // Bytes past this message belong to the next one and are moved to the front;
                    // an exact fit empties the buffer.
                    if (_completeInputBuffer.Length > Marshal.SizeOf(typeof(MsgHdr)) + hdr.Length)
                    {
                        byte[] tmp = new byte[_completeInputBuffer.Length - (Marshal.SizeOf(typeof(MsgHdr)) + hdr.Length)];
                        Array.Copy(_completeInputBuffer, Marshal.SizeOf(typeof(MsgHdr)) + hdr.Length, tmp, 0, tmp.Length);

                        Array.Resize(ref _completeInputBuffer, tmp.Length);
                        tmp.CopyTo(_completeInputBuffer, 0);
                    }
                    else
                    {
                        Array.Resize(ref _completeInputBuffer, 0);
                    }


                    // A message that fails VerifyMessage is dropped, but the loop still goes on to
                    // any message that follows it in the buffer.
                    if (VerifyMessage(ref msg))
                    {
                        ProcessTripUnitMsg(hdr, ref msg);
                    }

                    // The next header is read from the shifted buffer; null ends the loop when too
                    // few bytes remain.
                    hdr = _completeInputBuffer.Length >= Marshal.SizeOf(typeof(MsgHdr)) ?
                        (MsgHdr)Support.RawDataToObject(ref _completeInputBuffer, typeof(MsgHdr)) : null;
                }
            }
            catch (Exception f)
            {
                IntfPortError(f);
            }
        }

        /// <summary>
        /// Handles one verified message. It clears the pending requests this reply answers,
        /// dispatches the typed reply, then releases the next queued message if nothing is pending.
        /// When the queue is empty the progress display is hidden.
        /// </summary>
        private void ProcessTripUnitMsg(MsgHdr hdr, ref byte[] message)
        {
            try
            {
                // Runs before dispatch, so a handler that calls QueueMsg finds the pending list
                // already cleared and its request goes out at once.
                CheckMsgList(hdr);
                ProcessTripUnitRsp((ElvoVioMsg)IdentifyMsg(ref message));

                if (_msgsToSend.Count > 0)
                {
                    // If a handler already sent a request, it is now pending, and the queue waits
                    // for that reply instead of sending a second one.
                    if (_sentMsgs.Count == 0)
                    {
                        SendMsg(_msgsToSend.Dequeue());
                    }

                }
                else
                {
                    _presenter.ProgressHide();
                }
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Dispatches on the runtime type of the reply. A null message or a type with no case falls
        /// through to default and is ignored. The several settings, system-settings and sample
        /// layouts all end up in shared handlers.
        /// </summary>
        private void ProcessTripUnitRsp(ElvoVioMsg msg)
        {
            try
            {
                switch (msg)
                {
                    case MsgACK rsp:                ProcessACKMsg(rsp);
                        break;
                    case MsgNAK rsp:                ProcessNAKMsg(rsp);
                        break;
                    case MsgPers rsp:               ProcessPersonalityMsg(rsp);
                        break;
                    case MsgPers4 rsp:              ProcessPersonalityMsg4(rsp);
                        break;
                    case MsgRspSwVer rsp:           ProcessFirmRevMsg(rsp);
                        break;
                    case MsgSerNum rsp:             ProcessSerialNumberMsg(rsp);
                        break;
                    case MsgBrkName rsp:            ProcessBrkName(rsp);
                        break;
                    case MsgSettings1 rsp:          ProcessSettings(rsp.Settings);
                        break;
                    case MsgSettings2 rsp:          ProcessSettings(rsp.Settings);
                        break;
                    case MsgSettings4 rsp:          ProcessSettings(rsp.Settings);
                        break;
                    case MsgSysSet1 rsp:            ProcessSysSettings(rsp.Settings);
                        break;
                    case MsgSysSet4 rsp:            ProcessSysSettings(rsp.Settings);
                        break;
                    case MsgRspTripHist1 rsp:       ProcessTripHistory1(rsp);
                        break;
                    case MsgRspTripHist2 rsp:       ProcessTripHistory2(rsp);
                        break;
                    case MsgRspTripHist3 rsp:       ProcessTripHistory3(rsp);
                        break;
                    case MsgRspTripHist4 rsp:       ProcessTripHistory4(rsp);
                        break;
                    case MsgRspDynamics1 rsp:       ProcessDynamics1(rsp);
                        break;
                    case MsgRspDynamics2 rsp:       ProcessDynamics2(rsp);
                        break;
                    case MsgRspDynamics3 rsp:       ProcessDynamics3(rsp);
                        break;
                    case MsgRspDynamics4 rsp:       ProcessDynamics4(rsp);
                        break;
                    case MsgSamples1 rsp:           ProcessSampleGroup1(rsp);
                        break;
                    case MsgSamples2 rsp:           ProcessSampleGroup2(rsp);
                        break;
                    case MsgSamplesVI4 rsp:         ProcessSampleGroupVI4(rsp);
                        break;
                    case MsgSamplesI4 rsp:          ProcessSampleGroupI4(rsp);
                        break;
                    case MsgSamplesRMS1 rsp:        ProcessSampleGroupRMS1(rsp);
                        break;
                    case MsgSamplesRMS2 rsp:        ProcessSampleGroupRMS2(rsp);
                        break;
                    case MsgSamplesRMS3 rsp:        ProcessSampleGroupRMS3(rsp);
                        break;
                    case MsgSamplesRMS3A rsp:       ProcessSampleGroupRMS3A(rsp);
                        break;
                    case MsgSamplesVI4RMS rsp:      ProcessSampleGroupVI4RMS(rsp);
                        break;
                    case MsgSamplesI4RMS rsp:       ProcessSampleGroupI4RMS(rsp);
                        break;
                    case MsgSamplesThirdVI4RMS rsp: ProcessSampleThirdVI4RMS(rsp);
                        break;
                    case MsgSamplesThirdI4RMS rsp:  ProcessSampleThirdI4RMS(rsp);
                        break;
                    case MsgModbusConfig rsp:       ProcessRS485Config(rsp);
                        break;
                    case MsgModbusConfigQT rsp:     ProcessModbusConfig(rsp);
                        break;
                    case MsgStatusTU1 rsp:          ProcessStatus1(rsp);
                        break;
                    case MsgStatusTU2 rsp:          ProcessStatus2(rsp);
                        break;
                    case MsgRspRelAlarms1 rsp:      ProcessAlarms1(rsp);
                        break;
                    case MsgRspBaudRates rsp:       ProcessBaudRates(rsp);
                        break;
                    case MsgRspServiceInfo rsp:     ProcessServiceInfo(rsp);
                        break;
                    case MsgRspPowerDemand rsp:     ProcessPowerDemand(rsp);
                        break;
                    case MsgNetworkConfig rsp:      ProcessNetworkSetup(rsp);
                        break;
                    case MsgRspLogConfig rsp:       ProcessLogConfig(rsp);
                        break;
                    case MsgRspLog rsp:             ProcessLogs(rsp);
                        break;
                    case MsgRspBleUnits rsp:        ProcessBleUnits(rsp);
                        break;
                    case MsgRspQTD2Status rsp:      ProcessQTD2Status(rsp);
                        break;
                    case MsgRspQTD2Trends rsp:      ProcessQTD2Trends(rsp);
                        break;
                    case MsgRspQTD2TRecords rsp:    ProcessQTD2TRecords(rsp);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                InternalError(e);
            }
        }

        /// <summary>
        /// Removes each pending request whose code has a table row that pairs it with this reply's
        /// code, or that has Response 0. Matching is by code, not sequence, so one reply can clear
        /// several pending requests with the same code. A pending GET_SETTINGS is cleared by
        /// RSP_SETTINGS, RSP2_SETTINGS or RSP4_SETTINGS.
        /// </summary>
        private void CheckMsgList(MsgHdr rspHdr)
        {
            try
            {
                // The loop iterates over a copy, so removing entries does not break it. A request
                // matched by two rows is removed once; the second Remove finds nothing.
                foreach (SentMsgElem e in _sentMsgs.ToList())
                {
                    MsgHdr msghdr = e.Header;
                    foreach (Tuple<ReqRspMatch, Type> t in MSG_RESP_FUNC)
                    {
                        // A request answered only by an ACK or NAK has no row pairing it with ACK
                        // or NAK, so it stays pending here; ProcessACKMsg and ProcessNAKMsg remove
                        // it by sequence.
                        if (msghdr?.Type == t.Item1.Request && (rspHdr.Type == t.Item1.Response || t.Item1.Response == 0))
                        {
                            _sentMsgs.Remove(e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                InternalError(e);
            }
        }

        /// <summary>
        /// Expires pending requests. For each one older than the configured timeout, it clears the
        /// partial input, then resends the request if retries remain, or reports that no response
        /// came. The old entry is removed either way; a resend adds a new entry through SendMsg.
        /// </summary>
        protected override void CheckMsgTimeout()
        {
            try
            {
                DateTime now = DateTime.Now;
                // The ResponseTimeout setting is in seconds as a decimal and is turned into
                // milliseconds: 1.5 gives 1500.
                ushort timeout = (ushort)((decimal)global::ELVOVIO.Properties.Settings.Default["ResponseTimeout"] * 1000);
                // One millisecond is added, so 1500 ms gives a span of 1501 ms and a reply exactly
                // at the limit still counts.
                TimeSpan time = new TimeSpan(0, 0, 0, 0, timeout + 1);
                foreach (SentMsgElem e in _sentMsgs.ToList())
                {
                    if (now - e.Time > time)
                    {
                        // Any expired request empties the reassembly buffer, so a partial reply of
                        // the lost exchange cannot merge with the next message.
                        Array.Resize(ref _completeInputBuffer, 0);
                        ushort retries = (ushort)global::ELVOVIO.Properties.Settings.Default["RetriesPerRequest"];
                        // Retries starts at 0. With RetriesPerRequest set to 2, a request is sent
                        // up to three times before the error is reported.
                        if (e.Retries < retries)
                        {
                            SendMsg(e.Message, e.Retries + 1);
                        }
                        else
                        {
                            CommunicationError($"No Response to Message: {e.Header.Type}");
                            _presenter.ProgressHide();
                        }
                        _sentMsgs.Remove(e);
                    }
                }
            }
            catch (Exception e)
            {
                InternalError(e);
            }
        }

        /// <summary>
        /// Adds the message to the back of the queue and, when nothing is pending, sends the
        /// message at the front, which may be an older one. On synchronous USB nothing is recorded
        /// as pending, so each call sends at once; TripBrk and CloseBrk rely on this.
        /// </summary>
        public override void QueueMsg(ElvoVioMsg msg)
        {
            _msgsToSend.Enqueue(msg);
            if (_sentMsgs.Count == 0)
                SendMsg(_msgsToSend.Dequeue());
        }

        /// <summary>
        /// The argument is not used; a new dynamics request to AddrTripUnit is always queued.
        /// </summary>
        public override void GetDynamics(MsgGetDynamics msg = null)
        {
            QueueMsg(new MsgGetDynamics(new MsgHdr(MsgCode.GET_DYNAM, 0, AddrTripUnit)));
        }

        /// <summary>
        /// The periodic update is only a dynamics request.
        /// </summary>
        protected override void GetUpdates()
        {
            GetDynamics();
        }

        private void GetAlarms()
        {
            QueueMsg(new MsgGetRelAlarms(new MsgHdr(MsgCode.GET_REL_ALARMS, 0, AddrTripUnit)));
        }

        private void GetBreakerName()
        {
            QueueMsg(new MsgGetBrkName(new MsgHdr(MsgCode.GET_BRK_NAME, 0, AddrTripUnit)));
        }

        /// <summary>
        /// Picks the refresh set by unit type. II and GF use UPDATE_MSGS, with UPDATE_MSGS4 first
        /// for firmware at or above REL_4_VERSION; NW uses its own set. Other unit types leave msgs
        /// null, and the loop below then queues nothing.
        /// </summary>
        public override void GetSettings(SwVer ver)
        {
            try
            {
                ElvoVioMsg[] msgs = null;
                switch (_unit)
                {
                    case MODBUS.UNIT_TYPE.ELVOVIO_II:
                    case MODBUS.UNIT_TYPE.ELVOVIO_GF:    msgs = ver >= Settings.REL_4_VERSION ? UPDATE_MSGS4.Concat(UPDATE_MSGS).ToArray() : UPDATE_MSGS;
                        break;
                    case MODBUS.UNIT_TYPE.ELVOVIO_NW:    msgs = UPDATE_MSGS_ELVOVIO_NW;
                        break;
                }
                // With the source set to DATA_NONE, ProcessSettings and ProcessSysSettings treat
                // the replies as trip unit data and display them.
                _presenter.SettingsSource = DATA_SOURCE.DATA_NONE;
                for (int i = 0; i < msgs?.Length; i++)
                {
                    QueueMsg(msgs[i]);
                }
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        public override void GetWaveforms()
        {
            try
            {
                QueueSmpRmsReqs();
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// The base call runs first; the reply then goes to ProcessTripHistory, which may queue the
        /// sample downloads.
        /// </summary>
        public override void GetTripHistory()
        {
            try
            {
                base.GetTripHistory();
                QueueMsg(new MsgGetTripHist(new MsgHdr(MsgCode.GET_TRIP_HIST, 0, AddrTripUnit)));
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Queues the sample requests for trip sets 1 to sets. Firmware at or above REL_4_1_VERSION
        /// needs three requests per group, for thirds 0 to 2; older firmware needs one. With two
        /// sets and four groups per set that is 24 requests, or 8.
        /// </summary>
        private void QueueSmpReqs(int sets, bool quiet = false)
        {
            if (!quiet)
            {
                _presenter.ProgressStart("Getting Samples from Trip Unit ...", false);
            }

            _logWriter.log("Getting Samples");

            try
            {
                // Sets are numbered from 1 here; ProcessSampleGroup stores set n at index n minus
                // 1 and rejects 0.
                for (byte set = 1; set <= sets; set++)
                {
                    for (byte grp = 0; grp < Settings.GROUPS_PER_SET; grp++)
                    {
                        if (_presenter.FrmRev >= Settings.REL_4_1_VERSION)
                            for (byte third = 0; third < 3; third++)
                            {
                                QueueMsg(new MsgGetSamplesThirdRMS(new MsgHdr(MsgCode.GET_SAMPLES_3RD, 0, AddrTripUnit), set, grp, third));
                            }
                        else
                            QueueMsg(new MsgGetSamples(new MsgHdr(MsgCode.GET_SAMPLES, 0, AddrTripUnit), set, grp));
                    }
                }
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Requests the live waveform with RMS values. Firmware with third requests uses set 0,
        /// which ProcessSample3Thirds sends to the RMS path instead of the trip history path.
        /// </summary>
        private void QueueSmpRmsReqs(bool quiet = false)
        {
            if (!quiet)
            {
                _presenter.ProgressStart("Getting Samples from Trip Unit ...", false);
            }

            _logWriter.log("Getting Samples & RMS");
            
            try
            {
                for (byte grp = 0; grp < Settings.GROUPS_PER_SET; grp++)
                {
                    if (_presenter.FrmRev >= Settings.REL_4_1_VERSION)
                        for (byte third = 0; third < 3; third++)
                        {
                            QueueMsg(new MsgGetSamplesThirdRMS(new MsgHdr(MsgCode.GET_SAMPLES_3RD, 0, AddrTripUnit), 0, grp, third));
                        }
                    else
                        QueueMsg(new MsgGetSamplesRMS(new MsgHdr(MsgCode.GET_SAMPLES_RMS, 0, AddrTripUnit), grp));
                }
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Queues the refresh set for the current unit type, then runs the base implementation with
        /// hist.
        /// </summary>
        protected override void QueueUpdateReqs(bool hist = false)
        {
            ElvoVioMsg[] msgs = null;
            switch (_unit)
            {
                case MODBUS.UNIT_TYPE.ELVOVIO_II: 
                case MODBUS.UNIT_TYPE.ELVOVIO_GF:       msgs = UPDATE_MSGS;
                    break;
                case MODBUS.UNIT_TYPE.ELVOVIO_NW:       msgs = UPDATE_MSGS_ELVOVIO_NW;
                    break;
            }

            foreach (ElvoVioMsg msg in msgs)
            {
                QueueMsg(msg);
            }

            base.QueueUpdateReqs(hist);
        }

        /// <summary>
        /// Two plain requests to AddrTripUnit. While the ModbusTest form is open,
        /// ProcessSysSettings sends only CTRating to that form.
        /// </summary>
        public override void QueueModbusTestReqs()
        {
            foreach (ElvoVioMsg msg in new ElvoVioMsg[] { new ElvoVioMsg(MsgCode.GET_SYS_SET, 0, AddrTripUnit), 
                                                      new ElvoVioMsg(MsgCode.GET_DYNAM, 0, AddrTripUnit) })

            {
                QueueMsg(msg);
            }
        }

        /// <summary>
        /// Asks the BLE dongle address for its version; ProcessFirmRevMsg stores the reply as the
        /// dongle firmware.
        /// </summary>
        protected override void GetDongleVersion()
        {
            QueueMsg(new MsgGetSwVer(new MsgHdr(MsgCode.GET_SW_VER, 0, Settings.DEV_QTD_BLE_ADR)));
        }

        protected override void GetBleUnits()
        {
            QueueMsg(new MsgGetBleUnits(new MsgHdr(MsgCode.GET_BLE_UNITS, 0, Settings.DEV_QTD_BLE_ADR)));
        }

        /// <summary>
        /// The reply goes to ProcessQTD2Status, which either starts a connection or polls again a
        /// second later.
        /// </summary>
        protected override void GetQTD2Status()
        {
            QueueMsg(new MsgGetQTD2Status(new MsgHdr(MsgCode.GET_QTD2_STATUS, 0, Settings.ADR_QTDISPLAY)));
        }

        /// <summary>
        /// The reply goes to ProcessQTD2Trends, which starts paging through the trend records.
        /// </summary>
        public override void GetTrends()
        {
            base.GetTrends();
            QueueMsg(new ElvoVioMsg(MsgCode.GET_QTD2_TRENDS, 0, Settings.ADR_QTDISPLAY));
        }

        /// <summary>
        /// The sequence passed in is the one being acknowledged; SendMsg gives the ACK its own new
        /// Seq and does not track it.
        /// </summary>
        private void SendACKMsg(byte dst, ushort seq)
        {
            try
            {
                SendMsg(new MsgACK(new MsgHdr(0, dst, Settings.DEV_PCSW), seq));
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        /// <summary>
        /// Used by VerifyMessage, with one of the MsgErrorList codes, to refuse a received message.
        /// </summary>
        private void SendNAKMsg(byte dst, ushort seq, ushort code)
        {
            try
            {
                SendMsg(new MsgNAK(new MsgHdr(0, dst, Settings.DEV_PCSW), seq, code));
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        /// <summary>
        /// Firmware at or above REL_2_VERSION gets SET_SYS_DEFAULT, older firmware
        /// SET_SETTINGS_DEFAULT. Only an ACK to SET_SETTINGS_DEFAULT makes ProcessACKMsg wait and
        /// queue a refresh.
        /// </summary>
        public override void ResetToFactoryDefaults()
        {
            QueueMsg(new ElvoVioMsg(new MsgHdr(_presenter.FrmRev >= Settings.REL_2_VERSION ? MsgCode.SET_SYS_DEFAULT :
                MsgCode.SET_SETTINGS_DEFAULT, 0, AddrTripUnit)));
        }

        public override void ResetBreakerOperationsCounter()
        {
            QueueMsg(new ElvoVioMsg(new MsgHdr(MsgCode.RESET_OPS, 0, AddrTripUnit)));
        }

        public override void SetBreakerName(string name)
        {
            QueueMsg(new MsgBrkName(new MsgHdr(MsgCode.SET_BRK_NAME, 0, AddrTripUnit), name));
        }

        /// <summary>
        /// Sends the service text and date only where their byte images differ from what the
        /// presenter holds. It always re-reads service information afterwards, so
        /// ProcessServiceInfo refreshes SrvInfo from the device.
        /// </summary>
        public override void SetServiceInfo(ServiceInfo si)
        {
            if (!Support.StructureToByteArray(_presenter.SrvInfo.ServiceText).SequenceEqual(Support.StructureToByteArray(si.ServiceText)))
            {
                QueueMsg(new MsgSetServiceText(new MsgHdr(MsgCode.SET_SRV_TEXT, 0, AddrTripUnit), si.ServiceText));
            }
            if (!Support.StructureToByteArray(_presenter.SrvInfo.ServiceDate).SequenceEqual(Support.StructureToByteArray(si.ServiceDate)))
            {
                QueueMsg(new MsgSetServiceDate(new MsgHdr(MsgCode.SET_SRV_DATE, 0, AddrTripUnit), si.ServiceDate));
            }
            QueueMsg(new MsgGetServiceInfo(new MsgHdr(MsgCode.GET_SRV_INFO, 0, AddrTripUnit)));
        }

        public override void ClearTripHistory()
        {
            QueueMsg(new MsgClrTripHist(new MsgHdr(MsgCode.CLR_TRIP_HIST, 0, AddrTripUnit)));
        }

        public override void ClearEnergy()
        {
            QueueMsg(new MsgClrEnergy(new MsgHdr(MsgCode.RESET_ENERGY, 0, AddrTripUnit)));
        }

        public override void ClearAlarms()
        {
            QueueMsg(new MsgClrRelAlarms(new MsgHdr(MsgCode.CLR_EVENTS, 0, AddrTripUnit), 0xDC));
        }

        public override void ResetPowerDemand()
        {
            QueueMsg(new MsgSetPowerDemand(new MsgHdr(MsgCode.SET_POWER_DEMAND, 0, AddrTripUnit), 0xDEAD, 0x00));
        }

        public override void BleScan()
        {
            QueueMsg(new MsgBleScan(new MsgHdr(MsgCode.BLE_SCAN, 0, Settings.DEV_QTD_BLE_ADR)));
        }

        /// <summary>
        /// Stops updates, records the chosen unit and asks the dongle to connect; the ACK leads to
        /// ProcessBleConnect.
        /// </summary>
        public override void BleConnect(byte[] mac)
        {
            _presenter.StartUpdates(false, false);
            // == on byte arrays compares references, so mac must be the same array object held in
            // _bleUnits. First throws when no unit matches.
            _selectedBleUnit = _bleUnits.First(u => u.MAC == mac);
            QueueMsg(new MsgBleConnect(new MsgHdr(MsgCode.BLE_CONNECT, 0, Settings.DEV_QTD_BLE_ADR), mac));
        }

        /// <summary>
        /// The MAC that is sent comes from the unit chosen in BleConnect.
        /// </summary>
        public override void BlePIN(byte[] mac, uint pin)
        {
            QueueMsg(new MsgBlePIN(new MsgHdr(MsgCode.BLE_PAIR, 0, Settings.DEV_QTD_BLE_ADR), _selectedBleUnit.MAC, pin));
        }

        /// <summary>
        /// Trips the breaker while the port is synchronous. Off BLE, it first sends a text command
        /// and needs a fixed 16-character reply. It then polls the STT state until it reads 0 and
        /// sends SET_STT, which must answer state 0, then SET_STT2, which must answer state 1. On
        /// success it goes back to async and requests the trip history. Every other outcome throws
        /// the same exception, which TripCloseBrk shows.
        /// </summary>
        private void TripBrk()
        {
            const string beg = "Trip unit not Ready to Trip!\r\n\r\n";
            const string end = "Check trip unit for errors and contact Contoso!";

            bool intCnf = true;

            if (_connectionPoint != Settings.INTF_QTD_BLE)
            {
                string iff = "IFF\n";

                // This exchange is raw text on the port, not a framed message.
                _commIntf.WriteLine(iff);
                _logWriter.log("Sent: " + iff.Substring(0, iff.Length - 1));

                byte[] data = new byte[0x10];
                // Exactly 16 bytes must arrive within RESPONSE_TIMEOUT and match the expected
                // string, including the trailing carriage return.
                ushort cnt = (ushort)_commIntf.GetInputBytes(ref data, 0, data.Length, Settings.RESPONSE_TIMEOUT);

                string str = Encoding.ASCII.GetString(data);

                // The last character is cut from the log line.
                _logWriter.log("Rcvd: " + str.Substring(0, str.Length - 1));

                intCnf = (cnt == data.Length && str == "AC-PRO-II      \r");
            }

            if (intCnf)
            {
                int cnt = 0;
                ElvoVioMsg msg;
                // The first poll waits THREAD_SLEEP_DLY5 and later polls wait 100 ms. The check
                // runs before cnt is incremented, so requests go out for cnt 0 to 10, at most 11.
                // A reply that is not an STT state, including null, also ends the loop.
                do
                {
                    Thread.Sleep(cnt == 0 ? Settings.THREAD_SLEEP_DLY5 : 100);
                    // QueueMsg sends at once here, because on synchronous USB nothing is pending;
                    // TripCloseBrk has already waited for the queue to drain.
                    QueueMsg(new MsgGetSTTState(new MsgHdr(MsgCode.GET_STT, 0, AddrTripUnit, Settings.ADR_QT)));
                    msg = ReadResponse();
                    if (cnt++ >= 10)
                        break;
                }
                while (msg?.GetType() == typeof(MsgRspSTTState) && ((MsgRspSTTState)msg)?.State != 0);

                // The loop can also end after 11 polls with a nonzero state; that case falls to
                // the throw below.
                if (msg?.GetType() == typeof(MsgRspSTTState) && ((MsgRspSTTState)msg)?.State == 0)
                {
                    QueueMsg(new MsgSetSTT(new MsgHdr(MsgCode.SET_STT, 0, AddrTripUnit, Settings.ADR_QT)));
                    msg = ReadResponse();
                    if (msg?.GetType() == typeof(MsgRspSTTState) && ((MsgRspSTTState)msg)?.State == 0)
                    {
                        QueueMsg(new MsgSetSTT2(new MsgHdr(MsgCode.SET_STT2, 0, AddrTripUnit, Settings.ADR_QT)));
                        msg = ReadResponse();
                        if (msg?.GetType() == typeof(MsgRspSTTState) && ((MsgRspSTTState)msg)?.State == 1)
                        {
                            // Async goes back on before the trip history request, so its reply
                            // comes through the callback path and the queue.
                            SetPortAsync(true);
                            Thread.Sleep(1500);
                            GetTripHistory();
                            return;
                        }
                    }

                    throw new Exception(beg + end);
                }

                throw new Exception(beg + end);
            }

            throw new Exception(beg + end);
        }

        /// <summary>
        /// Two-step close while the port is synchronous: CLOSE_BRK must be ACKed, and only then is
        /// CLOSE_BRK2 sent, which must be ACKed too. Each failure throws its own message.
        /// </summary>
        private void CloseBrk()
        {
            QueueMsg(new MsgCloseBrk(new MsgHdr(MsgCode.CLOSE_BRK, 0, AddrTripUnit)));
            ElvoVioMsg msg = ReadResponse();
            if (msg != null && msg.GetType() == typeof(MsgACK))
            {
                QueueMsg(new MsgCloseBrk2(new MsgHdr(MsgCode.CLOSE_BRK2, 0, AddrTripUnit)));
                msg = ReadResponse();
                if (msg == null || msg.GetType() != typeof(MsgACK))
                {
                    throw new Exception("Can not close the breaker!");
                }
            }
            else
            {
                throw new Exception("Breaker not ready to close!");
            }
        }

        /// <summary>
        /// Pauses updates, remembering whether they were on. It waits up to 10 seconds, polling
        /// each millisecond, for the queue and pending list to empty. If they do, it switches the
        /// port to synchronous and runs the trip or close; otherwise it throws the busy error. Any
        /// exception is shown, and the finally block restores async mode, requests dynamics and
        /// restores updates.
        /// </summary>
        public override void TripCloseBrk(byte cmd)
        {
            bool updatesWereOn = true;
            try
            {
                updatesWereOn = _presenter.StartUpdates(false, true);

                DateTime now = DateTime.Now;
                // This loop only sleeps; the lists shrink only as replies are handled through the
                // receive path or requests expire.
                while ((_msgsToSend.Count > 0 || _sentMsgs.Count > 0) && DateTime.Now - now < TimeSpan.FromSeconds(10))
                {
                    Thread.Sleep(1);
                }

                if (_msgsToSend.Count == 0 &&
                    _sentMsgs.Count == 0)
                {
                    // Synchronous mode lets TripBrk and CloseBrk pair each request with
                    // ReadResponse, since SendMsg then records nothing as pending.
                    SetPortAsync(false);
                    if (cmd == MsgCode.SET_STT)
                    {
                        TripBrk();
                    }
                    else if (cmd == MsgCode.CLOSE_BRK)
                    {
                        CloseBrk();
                    }
                }
                else
                {
                    throw new Exception(COMMUNICATION_LINE_BUSY);
                }

            }
            catch (Exception e)
            {
                // Exceptions from TripBrk and CloseBrk carry the user-facing text, so they are
                // shown directly.
                ShowError(e, true);
            }
            finally
            {
                // Runs even after a failure, so the port always returns to async mode and the
                // timers get their old state back.
                SetPortAsync(true);
                GetUpdates();
                _presenter.StartUpdates(updatesWereOn, false);
            }
        }

        /// <summary>
        /// A dynamics request follows the switch command so the new state is read back.
        /// </summary>
        public override void SetQT(ushort cmd)
        {
            QueueMsg(new MsgSetQTSwitch(new MsgHdr(MsgCode.SET_QT, 0, AddrTripUnit), cmd));
            GetUpdates();
        }

        /// <summary>
        /// Writes settings in the layout of the firmware version. From REL_4_VERSION: one SET4_USER
        /// message with system and device settings, plus the power demand period for the three
        /// ELVOVIO types. From REL_2_VERSION or older: a user message with system and device
        /// settings when system is set or the settings did not come from the trip unit, else device
        /// settings alone. The Modbus configuration is always queued last.
        /// </summary>
        public override void ApplySettings(MODBUS.UNIT_TYPE unit, bool system, SystemSettings syssets, DeviceSettings settings, RS485Configuration config)
        {
            try
            {
                // Each set message gets an ACK, after which ProcessACKMsg sleeps one second before
                // the next queued message goes out.
                if (_presenter.FrmRev >= Settings.REL_4_VERSION)
                {
                    SystemSettings4 sys4Sets = new SystemSettings4();
                    // CopyObjects moves the fields of the general SystemSettings into the layout
                    // each firmware version expects.
                    Support.CopyObjects(syssets, sys4Sets);

                    // settings is cast straight to DeviceSettings4, so for this firmware it must
                    // already be a DeviceSettings4, or the cast throws and IntfPortError reports
                    // it.
                    QueueMsg(new MsgUserSettings4(new MsgHdr(MsgCode.SET4_USER, 0, AddrTripUnit), sys4Sets, (DeviceSettings4)settings));

                    switch (unit)
                    {
                        case MODBUS.UNIT_TYPE.ELVOVIO_II:
                        case MODBUS.UNIT_TYPE.ELVOVIO_GF:
                        case MODBUS.UNIT_TYPE.ELVOVIO_NW:
                            QueueMsg(new MsgSetPowerDemand(new MsgHdr(MsgCode.SET_POWER_DEMAND, 0, AddrTripUnit), 0x5657, syssets.PowerDemandPeriod));
                            break;
                    }
                }
                else if (_presenter.FrmRev >= Settings.REL_2_VERSION)
                {
                    DeviceSettings2 devSets = new DeviceSettings2();
                    Support.CopyObjects(settings, devSets);
                    // When the settings on screen came from the trip unit and system is false,
                    // only the device settings are written and the system block is left as it is.
                    if (system || _presenter.SettingsSource != DATA_SOURCE.DATA_TRIP_UNIT)
                    {
                        SystemSettings1 sys1Sets = new SystemSettings1();
                        Support.CopyObjects(syssets, sys1Sets);

                        // The REL_2 and older paths send to Settings.ADR_TU; the REL_4 path and
                        // the Modbus message use AddrTripUnit.
                        QueueMsg(new MsgUserSettings2(new MsgHdr(MsgCode.SET2_USER, 0, Settings.ADR_TU), sys1Sets, devSets));
                    }
                    else
                    {
                        QueueMsg(new MsgSettings2(new MsgHdr(MsgCode.SET_SETTINGS2, 0, Settings.ADR_TU), devSets));
                    }
                }
                else
                {
                    DeviceSettings1 devSets = new DeviceSettings1();
                    Support.CopyObjects(settings, devSets);
                    if (system || _presenter.SettingsSource != DATA_SOURCE.DATA_TRIP_UNIT)
                    {
                        SystemSettings1 sys1Sets = new SystemSettings1();
                        Support.CopyObjects(syssets, sys1Sets);

                        QueueMsg(new MsgUserSettings1(new MsgHdr(MsgCode.SET_USER, 0, Settings.ADR_TU), sys1Sets, devSets));
                    }
                    else
                    {
                        QueueMsg(new MsgSettings1(new MsgHdr(MsgCode.SET_SETTINGS, 0, Settings.ADR_TU), devSets));
                    }
                }

                QueueMsg(new MsgModbusConfig(new MsgHdr(MsgCode.SET_MODBUS, 0, AddrTripUnit), config));
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        /// <summary>
        /// Time and date go to the LD address for ELVOVIO_II and ELVOVIO_GF, and to the trip unit for
        /// other types. The choice follows UnitType, not _unit.
        /// </summary>
        public override void ApplyTimeDate(TimeDate td)
        {
            byte msgAdr = AddrTripUnit;
            if (UnitType == MODBUS.UNIT_TYPE.ELVOVIO_II)
                msgAdr = Settings.DEV_LD_ADR;
            if (UnitType == MODBUS.UNIT_TYPE.ELVOVIO_GF)
                msgAdr = Settings.DEV_LD_ADR2;

            QueueMsg(new MsgTimeDate(new MsgHdr(0, msgAdr, Settings.DEV_PCSW), td));
        }

        /// <summary>
        /// Goes to Settings.ADR_NET. ProcessNetworkSetup, where the reply to this request would be
        /// routed, takes no action.
        /// </summary>
        public override void ApplyNetworkSettings(NetworkConfig config)
        {
            QueueMsg(new MsgNetworkConfig(new MsgHdr(MsgCode.SET_NETWORK_CONFIG, 0, Settings.ADR_NET, Settings.DEV_PCSW), config));
        }

        /// <summary>
        /// Matches the ACK to the pending request with the same Seq, removes it and runs that
        /// request's follow-up. The follow-ups run inside ProcessTripUnitMsg, before it releases
        /// the next queued message, so their sleeps delay the queue. Requests they queue go out at
        /// once, since the pending entry is already gone.
        /// </summary>
        private void ProcessACKMsg(MsgACK rsp)
        {
            foreach (SentMsgElem e in _sentMsgs.ToList())
            {
                MsgHdr msghdr = e.Header;

                if (rsp.ACKSeq == msghdr?.Seq)
                {
                    _sentMsgs.Remove(e);

                    switch (msghdr.Type)
                    {
                        // continue moves on to the next pending entry with no follow-up for relay
                        // writes.
                        case MsgCode.SET_RELAYS :
                            continue;
                        case MsgCode.CONNECT :
                            // Over the network the device that answers is the connection point,
                            // as a USB device answering from its own address is.
                            if (_connection == CommIntf.CONNECTION.NET) _connectionPoint = rsp.Hdr.Src;
                            StartCommunication();
                            break;
                        case MsgCode.SET_SETTINGS :
                        case MsgCode.SET_USER :
                        case MsgCode.SET_SETTINGS2 :
                        case MsgCode.SET2_USER :
                        case MsgCode.SET4_USER :
                            // The next queued message waits one second after the device ACKs a
                            // settings write.
                            System.Threading.Thread.Sleep(1000);
                            break;
                        case MsgCode.SET_SETTINGS_DEFAULT :
                            // After defaults are restored the code waits two seconds, then
                            // re-reads status, alarms, settings and Modbus configuration.
                            System.Threading.Thread.Sleep(2000);
                            QueueUpdateReqs();
                            break;
                        case MsgCode.CLR_TRIP_HIST :
                            GetTripHistory();
                            break;
                        case MsgCode.CLR_EVENTS :
                            GetAlarms();
                            break;
                        case MsgCode.RESET_ENERGY :
                        case MsgCode.SET_POWER_DEMAND :
                            GetDynamics();
                            break;
                        case MsgCode.SET_BRK_NAME :
                            GetBreakerName();
                            break;
                        case MsgCode.SET_MODBUS :
                        case MsgCode.NET_MODBUS :
                            QueueUpdateReqs();
                            break;
                        case MsgCode.SET_BAUD_RATE :
                            // The local port changes speed only after the device has ACKed the new
                            // rate at the old speed.
                            SetBaudRate(_baudRate);
                            break;
                        case MsgCode.ESCAPE :
                            // Later sends on USB are no longer tracked, and replies must be read
                            // with ReadResponse.
                            _commIntf.Async = false;
                            break;
                        case MsgCode.BLE_SCAN:
                            // Waits one second after the scan is ACKed, then asks the dongle for
                            // the units it found.
                            Thread.Sleep(1000);
                            GetBleUnits();
                            break;
                        case MsgCode.BLE_CONNECT:
                            ProcessBleConnect();
                            break;
                        case MsgCode.BLE_PAIR:
                            // A QTD2 display is not a trip unit, so the code polls its status
                            // first. Any other BLE unit's type becomes _unit and communication
                            // restarts with reconfiguration.
                            if (_selectedBleUnit.Type == Settings.ADR_QTD2_DISPLAY)
                            {
                                _presenter.ShowConnectionStatus();
                                GetQTD2Status();
                            }
                            else
                            {
                                _unit = (MODBUS.UNIT_TYPE)_selectedBleUnit.Type;
                                StartCommunication(true);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Matches the NAK to the pending request by Seq and removes it. ERR_INT_STATE with retries
        /// left is resent after 200 ms. Any other error is reported according to the type of the
        /// refused request, with text looked up from NAKErrors.
        /// </summary>
        private void ProcessNAKMsg(MsgNAK rsp)
        {
            foreach (SentMsgElem e in _sentMsgs.ToList())
            {
                MsgHdr msghdr = e.Header;
                if (msghdr != null && rsp.NAKSeq == msghdr.Seq)
                {
                    _sentMsgs.Remove(e);
                    ushort retries = (ushort)global::ELVOVIO.Properties.Settings.Default["RetriesPerRequest"];
                    // Only ERR_INT_STATE is retried. With RetriesPerRequest 2, a request refused
                    // this way three times is then reported.
                    if (rsp.Error == MsgErrorList.ERR_INT_STATE && e.Retries < retries)
                    {
                        Thread.Sleep(200);
                        SendMsg(e.Message, e.Retries + 1);
                    }
                    else
                    {
                        // An error code missing from NAK_ERRORS gives empty text; the numeric code
                        // still appears in the message.
                        var msgErr = NAKErrors.NAK_ERRORS.Exists(t => t.Item1 == rsp.Error) ?
                            NAKErrors.NAK_ERRORS.Find(t => t.Item1 == rsp.Error).Item2 : "";
                        switch (msghdr.Type)
                        {
                            case MsgCode.SET_SETTINGS:
                            case MsgCode.SET_USER:
                            case MsgCode.SET_BRK_NAME:
                            case MsgCode.SET_TIME_DATE:
                            case 46:
                            case 49:
                            case MsgCode.SET_BAUD_RATE:
                            case MsgCode.SET_MODBUS:
                            case MsgCode.NET_MODBUS:
                            case MsgCode.SET_SETTINGS2:
                            case MsgCode.SET2_USER:
                            case MsgCode.SET4_USER:
                            case MsgCode.SET_SRV_TEXT:
                            case MsgCode.SET_SRV_DATE:
                            case MsgCode.SET_POWER_DEMAND:
                            case MsgCode.SET_NETWORK_CONFIG:
                            case MsgCode.SET_RELAYS:
                                // ERR_ZONE_RANGE on any of these writes gets its own message;
                                // other errors are reported as settings not accepted.
                                if (rsp.Error == MsgErrorList.ERR_ZONE_RANGE)
                                {
                                    ShowError("Invalid Zone Block Settings!", true);
                                }
                                else
                                {
                                    InternalError(String.Format("Settings Not Accepted: {0} ({1})", msgErr, rsp.Error));
                                }
                                break;
                            case MsgCode.GET_SW_VER:
                                // A refused version request is turned into a version reply with a
                                // null Version, using the NAK's header, so Src still names the
                                // device. For a trip unit address nothing happens; any other
                                // device gets its version stored as an empty string.
                                ProcessFirmRevMsg(new MsgRspSwVer { Hdr = rsp.Hdr, Version = null });
                                break;
                            default:
                                var nakMsg = String.Format("Message {0} Rejected: {1} ({2})", msghdr.Type, msgErr, rsp.Error);
                                switch (rsp.Error)
                                {
                                    // A failed BLE pairing leaves the session in download-only
                                    // mode with the tabs disabled.
                                    case MsgErrorList.ERR_BLE_PARING:
                                        _presenter.StartUpdates(false, false);
                                        _dwnldOnly = true;
                                        _presenter.DisableTabs();
                                        ShowError(nakMsg, true);
                                        break;
                                    case MsgErrorList.ERR_BLE_PIN_NONAUTH:
                                    // After a PIN error the BLE selection is cleared, the link is
                                    // closed and a plain USB connection is made again. Only
                                    // ERR_BLE_PIN_NONAUTH is shown as "Invalid PIN!"; the other
                                    // shows the full NAK text.
                                    case MsgErrorList.ERR_BLE_PIN_AUTH:
                                        var pinMsg = rsp.Error == MsgErrorList.ERR_BLE_PIN_NONAUTH ? "Invalid PIN!" : nakMsg;
                                        _selectedBleUnit = new BleUnit();
                                        Disconnect();
                                        CommunicationError(pinMsg);
                                        _connection = GetConnected(CommIntf.CONNECTION.USB);
                                        _presenter.ShowConnectionStatus();
                                        break;
                                    // Sets the unit type to NONE and polls QTD2 status.
                                    // ProcessQTD2Status starts communication once the status
                                    // reports a unit type.
                                    case MsgErrorList.ERR_COMM_NO_RESP:
                                        _presenter.StartUpdates(false, true);
                                        UnitType = MODBUS.UNIT_TYPE.NONE; 
                                        CommunicationError("Trip Unit not connected");
                                        GetQTD2Status();
                                        break;
                                    default:
                                        InternalError(nakMsg);
                                        break;
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Routes a version by its Src. A trip unit address decides how the session goes on: up to
        /// TU_COMPATIBLE, or when FormMain.CheckFirmwareVersion returns false, StartProcessing
        /// runs, the latter with a warning. Otherwise the session becomes download-only. Any other
        /// known device only has its version string stored.
        /// </summary>
        private void ProcessFirmRevMsg(MsgRspSwVer rsp)
        {
            try
            {
                // An empty string stands in for a missing Version, as in the reply built by
                // ProcessNAKMsg.
                var vers = rsp?.Version?.ToString() ?? "";
                switch (rsp.Hdr.Src)
                {
                    case Settings.DEV_TU_ADR:
                    case Settings.DEV_TU_ADR1:
                    case Settings.DEV_TU_ADR2:
                        if (rsp.Version != null)
                        {
                            _presenter.UpdateStatus(_connection, rsp.Version);
                            _presenter.TripHistoryCtrl.FrmRev = rsp.Version;
                            // A trip unit reply with no Version does nothing, so no startup set is
                            // queued for it.
                            if (rsp.Version <= TU_COMPATIBLE)
                            {
                                StartProcessing();
                            }
                            else if (!FormMain.CheckFirmwareVersion())
                            {
                                StartProcessing();
                                ShowMessage(String.Format(FIRMWARE_NOT_COMPATIBLE, TU_COMPATIBLE) + FIRMWARE_NOT_COMPATIBLE_2);
                            }
                            else
                            {
                                _dwnldOnly = true;
                                _presenter.DisableTabs();
                                ShowMessage(String.Format(FIRMWARE_NOT_COMPATIBLE, TU_COMPATIBLE) + FIRMWARE_NOT_COMPATIBLE_1);
                            }
                        }
                        break;
                    case Settings.DEV_LD_ADR :
                    case Settings.DEV_LD_ADR2 :
                        _presenter.FrmRevLD = vers;
                        break;
                    case Settings.DEV_QTCTRL_ADR :
                        _presenter.FrmRevQTCtrl = vers;
                        break;
                    case Settings.DEV_QTDISPLAY_ADR :
                        _presenter.FrmRevQTDisp = vers;
                        break;
                    case Settings.DEV_QTIM_ADR :
                        _presenter.FrmRevQTIM = vers;
                        break;
                    case Settings.DEV_QTD_BLE_ADR:
                        _presenter.FrmRevBleDongle = vers;
                        break;
                    case Settings.DEV_NW_BLE_ADR:
                        _presenter.FrmRevNWBleChip = vers;
                        break;
                    case Settings.DEV_QTD2_BLE_ADR :
                        _presenter.FrmRevQTD2BleChip = vers;
                        break;
                }
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        /// <summary>
        /// Stores the serial number by Src: trip unit addresses set the TU number, LD addresses the
        /// LD number, and any other source is ignored.
        /// </summary>
        private void ProcessSerialNumberMsg(MsgSerNum rsp)
        {
            try
            {
                switch (rsp.Hdr.Src)
                {
                    case Settings.DEV_TU_ADR :
                    case Settings.DEV_TU_ADR1 :
                    case Settings.DEV_TU_ADR2 :
                        // The fixed-size ASCII field is padded with NUL characters, which are
                        // trimmed.
                        _presenter.SerialNumberTU = Encoding.ASCII.GetString(rsp.Number).TrimEnd((char)0x00);
                        break;
                    case Settings.DEV_LD_ADR :
                    case Settings.DEV_LD_ADR2 :
                        _presenter.SerialNumberLD = Encoding.ASCII.GetString(rsp.Number).TrimEnd((char)0x00);
                        break;
                }
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        private void ProcessPersonalityMsg(MsgPers rsp)
        {
            try
            {
                _presenter.ProcessPersonality(rsp.Pers);
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        private void ProcessPersonalityMsg4(MsgPers4 rsp)
        {
            try
            {
                // The version 4 personality layout is converted by Settings.ConvertPersonality and
                // then takes the same presenter call as the older layout.
                _presenter.ProcessPersonality(Settings.ConvertPersonality(rsp.Pers));
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Common path for every dynamics layout; the record of _trdesc is passed, or null when
        /// _trdesc is null.
        /// </summary>
        private void ProcessDynamics(StatusTU status, RelayAlarms alarms, Measurements measures, PowerDemand demand = null)
        {
			try
			{
				_presenter.ProcessDynamics(status, alarms, measures, demand, _trdesc?.Record);
			}
			catch (Exception ex)
			{
				IntfPortError(ex);
			}
		}

        /// <summary>
        /// The version 1 layout carries only the status word of the trip unit status, so only
        /// Status is set. The measurements are tagged REL_1_VERSION, which records which layout
        /// filled them.
        /// </summary>
        private void ProcessDynamics1(MsgRspDynamics1 rsp)
        {
            Measurements m = new Measurements { Version = Settings.REL_1_VERSION };
            StatusTU s = new StatusTU { Status = rsp.Dynam.StatTU.Status };

            Support.CopyObjects(rsp.Dynam.Measures, m);

            ProcessDynamics(s, new RelayAlarms(rsp.Dynam.RelAlarms), m);
        }

        /// <summary>
        /// From this layout on, the whole status block is copied field by field and the
        /// measurements carry the version of their layout.
        /// </summary>
        private void ProcessDynamics2(MsgRspDynamics2 rsp)
        {
            Measurements m = new Measurements { Version = Settings.REL_1_8_VERSION };
            StatusTU s = new StatusTU();

            Support.CopyObjects(rsp.Dynam.StatTU, s);
            Support.CopyObjects(rsp.Dynam.Measures, m);

            ProcessDynamics(s, new RelayAlarms(rsp.Dynam.RelAlarms), m);
        }

        private void ProcessDynamics3(MsgRspDynamics3 rsp)
        {
            Measurements m = new Measurements { Version = Settings.VERSION_L_L_VOLTAGE };
            StatusTU s = new StatusTU();

            Support.CopyObjects(rsp.Dynam.StatTU, s);
            Support.CopyObjects(rsp.Dynam.Measures, m);

            ProcessDynamics(s, new RelayAlarms(rsp.Dynam.RelAlarms), m);
        }

        /// <summary>
        /// The version 4 body is passed to the ProcessDynamics4 overload that takes the body
        /// itself.
        /// </summary>
        private void ProcessDynamics4(MsgRspDynamics4 rsp)
        {
            ProcessDynamics4(rsp.Dynam);
        }

        private void ProcessRS485Config(MsgModbusConfig rsp)
        {
            try
            {
                _presenter.ProcessRS485Config(rsp.ModbusConfig);
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// The QT layout also carries the network configuration, which is stored on the presenter
        /// before the Modbus part is processed.
        /// </summary>
        private void ProcessModbusConfig(MsgModbusConfigQT rsp)
        {
            try
            {
                _presenter.NetworkConfig = rsp.NetworkConfig;
                _presenter.ProcessRS485Config(rsp.ModbusConfig);
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Copies any settings layout into DeviceSettings. With source NONE or TRIP_UNIT the source
        /// becomes TRIP_UNIT and the settings are displayed. With DEFAULT they are stored in
        /// InSettings and the source goes back to NONE, so only one reply is taken that way. Any
        /// other source ignores the reply.
        /// </summary>
        private void ProcessSettings(object msgset)
        {
            try
            {
                DeviceSettings set = new DeviceSettings();
                Support.CopyObjects(msgset, set);

                if (_presenter.SettingsSource == DATA_SOURCE.DATA_NONE ||
                    _presenter.SettingsSource == DATA_SOURCE.DATA_TRIP_UNIT)
                {
                    _presenter.SettingsSource = DATA_SOURCE.DATA_TRIP_UNIT;
                    _presenter.DisplaySettings(set);
                }
                else if (_presenter.SettingsSource == DATA_SOURCE.DATA_DEFAULT)
                {
                    _presenter.SettingsSource = DATA_SOURCE.DATA_NONE;
                    _presenter.InSettings.DevSettings = set;
                }
            }
            catch (Exception ex)
            {
                InternalError(ex);
            }
        }

        /// <summary>
        /// Copies any system settings layout into SystemSettings. While the ModbusTest form is
        /// open, only CTRating goes to that form. Otherwise the source is handled as in
        /// ProcessSettings, except that the DEFAULT case does not reset the source.
        /// </summary>
        private void ProcessSysSettings(object sys)
        {
            try
            {
                SystemSettings set = new SystemSettings();
                Support.CopyObjects(sys, set);
                // The system settings reply does not supply the period; the value kept on screen,
                // set by ProcessPowerDemand, is carried over.
                set.PowerDemandPeriod = _presenter.DispSettings.SysSettings.PowerDemandPeriod;

                // Firmware below REL_4_2_VERSION has no separate neutral rating, so CTRating is
                // used for it.
                set.CTNeutralRating = (_presenter.FrmRev >= Settings.REL_4_2_VERSION) ? set.CTNeutralRating : set.CTRating;

                if (_presenter.ModbusTest == null || _presenter.ModbusTest.IsDisposed)
                {
                    if (_presenter.SettingsSource == DATA_SOURCE.DATA_NONE ||
                        _presenter.SettingsSource == DATA_SOURCE.DATA_TRIP_UNIT)
                    {
                        _presenter.DispSettings.SysSettings = _presenter.InSettings.SysSettings = set;
                        _presenter.EnableSettingsGrps(true);
                        _presenter.DisplaySysSettings();
                    }
                    else if (_presenter.SettingsSource == DATA_SOURCE.DATA_DEFAULT)
                    {
                        _presenter.InSettings.SysSettings = set;
                    }
                }
                else
                {
                    _presenter.ModbusTest.CTRating = set.CTRating.ToString();
                }
            }
            catch (Exception ex)
            {
                InternalError(ex);
            }
        }

        private void ProcessTripHistory(TripHist hist)
        {
            try
            {
                // Samples are downloaded unless the history on screen already came from the trip
                // unit with the same total trip count. Five trips shown and five reported means no
                // download.
                bool getTrips = !(_presenter.TripHistoryCtrl.TripHistorySource == DATA_SOURCE.DATA_TRIP_UNIT &&
                    TripHistory.GetTotalTripsNum(hist) == TripHistory.GetTotalTripsNum(_presenter.TripHistoryCtrl.TripHist));
                _presenter.ProcessTripHistory(hist, getTrips);

                // The number of sample sets asked for is capped at NUM_TRIP_BUFFERS; NumBufs 7
                // with a cap of 5 gives 5.
                if (getTrips)
                    QueueSmpReqs(Math.Min(ProtocolConst.NUM_TRIP_BUFFERS, hist.NumBufs));
            }
            catch (Exception ex)
            {
                InternalError(ex);
            }
        }

        private void ProcessTripHistory1(MsgRspTripHist1 rsp)
        {
            ProcessTripHistory(TripHistory.FromMsg(rsp));
        }

        private void ProcessTripHistory2(MsgRspTripHist2 rsp)
        {
            ProcessTripHistory(TripHistory.FromMsg(rsp));
        }

        private void ProcessTripHistory3(MsgRspTripHist3 rsp)
        {
            ProcessTripHistory(TripHistory.FromMsg(rsp));
        }

        private void ProcessTripHistory4(MsgRspTripHist4 rsp)
        {
            ProcessTripHistory(TripHistory.FromMsg(rsp));
        }

        /// <summary>
        /// Every status layout ends up here after being converted into StatusTU.
        /// </summary>
        private void ProcessStatus(StatusTU stat)
        {
            _presenter.DisplayStatusTU(stat);
        }

        private void ProcessStatus1(MsgStatusTU1 rsp)
        {
            try
            {
                StatusTU status = new StatusTU { Status = rsp.StatTU.Status };
                ProcessStatus(status);
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        private void ProcessStatus2(MsgStatusTU2 rsp)
        {
            try
            {
                StatusTU status = new StatusTU();
                Support.CopyObjects(rsp.StatTU, status);
                ProcessStatus(status);
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        private void ProcessAlarms1(MsgRspRelAlarms1 rsp)
        {
            try
            {
                // Relay alarms from this reply are shown only for firmware below REL_2_VERSION.
                if (!(_presenter.FrmRev >= Settings.REL_2_VERSION))
                {
                    _presenter.DisplayAlarms(new RelayAlarms(rsp.RelAlarms));
                }
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        private void ProcessBrkName(MsgBrkName rsp)
        {
            try
            {
                // The NUL-padded ASCII name is trimmed. Connection status and trends are refreshed
                // after it, because this reply is part of the startup set.
                _presenter.BreakerName = Encoding.ASCII.GetString(rsp.Name).TrimEnd((char)0x00);
                _presenter.ShowConnectionStatus();
                ConfigureTrends();

            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Stores one sample group of a trip set and advances the progress. set is 1-based and must
        /// be from 1 to GetMaxTrip; group must be below GROUPS_PER_SET. Trip waveforms are
        /// processed when the last group of the last set arrives. With three trips and four groups,
        /// set 3 group 3 does it, so the requests must arrive in the order they were queued.
        /// </summary>
        private void ProcessSampleGroup(byte set, byte group, SampleGroup samples)
        {
            try
            {
                // Out-of-range values throw inside the try, so IntfPortError reports them and
                // nothing is stored.
                if (set < 1 || set > _presenter.TripHistoryCtrl.GetMaxTrip() || group >= Settings.GROUPS_PER_SET)
                {
                    throw new Exception(String.Format("Invalid MsgSamples Set:{0}, Group:{1}", set, group));
                }

                _presenter.TripHistoryCtrl.SetSampleGroup((byte)(set - 1), group, samples);
                _presenter.TripHistoryCtrl.InitConvDescriptors(set - 1, _presenter.TripHistoryCtrl.TripHist);

                if (set == _presenter.TripHistoryCtrl.GetMaxTrip() && group == Settings.GROUPS_PER_SET - 1)
                {
                    _presenter.ProcessTripWaveforms();
                }
                _presenter.ProgressContinue();
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        private void ProcessSampleGroup1(MsgSamples1 rsp)
        {
            ProcessSampleGroup(rsp.Set, rsp.Group, rsp.Samples);
        }

        private void ProcessSampleGroup2(MsgSamples2 rsp)
        {
            SampleGroup smplGrp = Waveforms.ConvertToSampleGroup(rsp.Samples);
            smplGrp.Time = rsp.Time;
            ProcessSampleGroup(rsp.Set, rsp.Group, smplGrp);
        }

        private void ProcessSampleGroupVI4(MsgSamplesVI4 rsp)
        {
            SampleGroup smplGrp = Waveforms.ConvertToSampleGroup(rsp.Samples);
            smplGrp.Time = rsp.Time;
            ProcessSampleGroup((byte)rsp.Set, (byte)rsp.Group, smplGrp);
        }

        /// <summary>
        /// Each sample is copied into a SampleSet before conversion, because this layout's sample
        /// type differs from SampleSet.
        /// </summary>
        private void ProcessSampleGroupI4(MsgSamplesI4 rsp)
        {
            SampleSet[] data = new SampleSet[Waveforms.SAMPLES_ARRAY_SIZE];

            for (int i = 0; i < Waveforms.SAMPLES_ARRAY_SIZE; i++)
            {
                data[i] = (SampleSet)Support.CopyObjects(rsp.Samples[i], data[i]);
            }

            SampleGroup smplGrp = Waveforms.ConvertToSampleGroup(data);
            smplGrp.Time = rsp.Time;
            ProcessSampleGroup((byte)rsp.Set, (byte)rsp.Group, smplGrp);
        }

        /// <summary>
        /// Stores a live waveform group in set 0. RMS values are taken only from group 0. The
        /// waveforms are finished when the last group arrives, using the version of the RMS values.
        /// </summary>
        private void ProcessSampleGroupRMS(ushort group, ValuesRMS rms, SampleGroup samples)
        {
            try
            {
                if (group >= Settings.GROUPS_PER_SET)
                {
                    throw new Exception(String.Format("Invalid MsgSamplesRMS Group:{0}", group));
                }

                _presenter.WaveformsCtrl.SetSampleGroup((byte)0, (byte)group, samples);
                // RMS values from later groups are not stored.
                if (group == 0)
                    _presenter.WaveformsCtrl.SetWaveformsRMS(rms);
                if (group == Settings.GROUPS_PER_SET - 1)
                    SetWaveforms(rms.Version);
                _presenter.ProgressContinue();
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Converts a version 4 RMS block into ValuesRMS, tagged VERSION_L_L_VOLTAGE, and turns the
        /// samples into a group with its time.
        /// </summary>
        private void ProcessSampleGroupRMS(ushort group, TimeDate time, AmpsVoltsRMS4 rms4, SampleSet[] smps4)
        {
            ValuesRMS rms = new ValuesRMS(Settings.VERSION_L_L_VOLTAGE);
            Support.CopyObjects(rms4, rms);

            SampleGroup samples = Waveforms.ConvertToSampleGroup(smps4);
            samples.Time = time;

            ProcessSampleGroupRMS(group, rms, samples);
        }

        /// <summary>
        /// The version 1 layout holds RMS values in an array; its seven slots are assigned in the
        /// fixed order shown.
        /// </summary>
        private void ProcessSampleGroupRMS1(MsgSamplesRMS1 rsp)
        {
            ValuesRMS rms = new ValuesRMS(Settings.REL_1_VERSION)
            {
                Va = rsp.RMS[0],
                Vb = rsp.RMS[1],
                Vc = rsp.RMS[2],
                Ia = rsp.RMS[3],
                Ib = rsp.RMS[4],
                Ic = rsp.RMS[5],
                In = rsp.RMS[6]
            };
            ProcessSampleGroupRMS(rsp.Group, rms, rsp.Samples);
        }

        private void ProcessSampleGroupRMS2(MsgSamplesRMS2 rsp)
        {
            ValuesRMS rms = new ValuesRMS(Settings.REL_1_8_VERSION);
            Support.CopyObjects(rsp.RMS, rms);
            ProcessSampleGroupRMS(rsp.Group, rms, rsp.Samples);
        }

        private void ProcessSampleGroupRMS3(MsgSamplesRMS3 rsp)
        {
            ValuesRMS rms = new ValuesRMS(Settings.VERSION_L_L_VOLTAGE);
            Support.CopyObjects(rsp.RMS, rms);
            ProcessSampleGroupRMS(rsp.Group, rms, rsp.Samples);
        }

        private void ProcessSampleGroupRMS3A(MsgSamplesRMS3A rsp)
        {
            ValuesRMS rms = new ValuesRMS(Settings.VERSION_L_L_VOLTAGE);
            Support.CopyObjects(rsp.RMS, rms);

            SampleGroup samples = Waveforms.ConvertToSampleGroup(rsp.Samples);
            samples.Time = rsp.Time;

            ProcessSampleGroupRMS(rsp.Group, rms, samples);
        }

        private void ProcessSampleGroupVI4RMS(MsgSamplesVI4RMS rsp)
        {
            ProcessSampleGroupRMS(rsp.Group, rsp.Time, rsp.RMS, rsp.Samples);
        }

        private void ProcessSampleGroupI4RMS(MsgSamplesI4RMS rsp)
        {
            SampleSet[] data = new SampleSet[Waveforms.SAMPLES_ARRAY_SIZE];
            for (int i = 0; i < Waveforms.SAMPLES_ARRAY_SIZE; i++)
            {
                data[i] = (SampleSet)Support.CopyObjects(rsp.Samples[i], data[i]);
            }

            AmpsVoltsRMS4 rms4 = (AmpsVoltsRMS4)Support.CopyObjects(rsp.RMS, new AmpsVoltsRMS4());

            ProcessSampleGroupRMS(rsp.Group, rsp.Time, rms4, data);
        }

        /// <summary>
        /// Each reply fills one third of _samples, starting at the array length over three times
        /// Third. With 300 samples, Third 1 fills entries 100 to 199. The buffer is handed on only
        /// when Third is 2.
        /// </summary>
        private void ProcessSampleThirdVI4RMS(MsgSamplesThirdVI4RMS rsp)
        {
            try
            {
                Array.Copy(rsp.Waveform.Samples, 0, _samples, (_samples.Length / 3) * rsp.Waveform.Third, _samples.Length / 3);
                if (rsp.Waveform.Third == 2)
                    ProcessSample3Thirds(rsp.Waveform.Set, rsp.Waveform.Group, rsp.Waveform.Time, rsp.Waveform.RMS);
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Each sample of this layout is copied into a SampleSet and the RMS block into
        /// AmpsVoltsRMS4. Then one third of the entries is placed in _samples, as in
        /// ProcessSampleThirdVI4RMS.
        /// </summary>
        private void ProcessSampleThirdI4RMS(MsgSamplesThirdI4RMS rsp)
        {
            try
            {
                SampleSet[] data = new SampleSet[Waveforms.SAMPLES_ARRAY_SIZE];
                for (int i = 0; i < rsp.Waveform.Samples.Length; i++)
                {
                    data[i] = (SampleSet)Support.CopyObjects(rsp.Waveform.Samples[i], data[i]);
                }
                AmpsVoltsRMS4 rms4 = (AmpsVoltsRMS4)Support.CopyObjects(rsp.Waveform.RMS, new AmpsVoltsRMS4());
                Array.Copy(data, 0, _samples, (_samples.Length / 3) * rsp.Waveform.Third, _samples.Length / 3);
                if (rsp.Waveform.Third == 2)
                    ProcessSample3Thirds(rsp.Waveform.Set, rsp.Waveform.Group, rsp.Waveform.Time, rms4);
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Set 0 is the live waveform request from QueueSmpRmsReqs and goes to the RMS path; any
        /// other set is a trip buffer from QueueSmpReqs.
        /// </summary>
        private void ProcessSample3Thirds(byte set, byte group, TimeDate time, AmpsVoltsRMS4 rms4)
        {
            if (set == 0)
                ProcessSampleGroupRMS(group, time, rms4, _samples);
            else
            {
                SampleGroup samples = Waveforms.ConvertToSampleGroup(_samples);
                samples.Time = time;

                ProcessSampleGroup(set, group, samples);
            }
        }

        private void ProcessBaudRates(MsgRspBaudRates rsp)
        {
            try
            {
                // The highest listed rate is kept. An empty list makes Max throw, which
                // IntfPortError reports.
                _baudRate = rsp.BaudRates.Max(rate => rate);
                // A faster rate is requested only on USB and only above the base rate; the local
                // port follows when the device ACKs SET_BAUD_RATE.
                if (_connection == CommIntf.CONNECTION.USB && _baudRate > Settings.BASE_BAUDRATE)
                {
                    QueueMsg(new MsgSetBaudRate(new MsgHdr(0, _connectionPoint, Settings.ADR_PCSW), _baudRate));
                }
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        private void ProcessServiceInfo(MsgRspServiceInfo rsp)
        {
            try
            {
                _presenter.SrvInfo = rsp.ServiceInfo;
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Stores the reported period unless the settings on screen are defaults, which would
        /// otherwise be overwritten.
        /// </summary>
        private void ProcessPowerDemand(MsgRspPowerDemand rsp)
        {
            try
            {
                if (_presenter.SettingsSource != DATA_SOURCE.DATA_DEFAULT)
                {
                    _presenter.DispSettings.SysSettings.PowerDemandPeriod = rsp.PowerDemand.Period;
                }
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        private void ProcessBleUnits(MsgRspBleUnits rsp)
        {
            _bleUnits = rsp.Units;
            _selectedBleUnit = new BleUnit();
            // The reply's array has a fixed size; only the first NumUnits entries are valid, and
            // the rest are cut off.
            Array.Resize(ref _bleUnits, rsp.NumUnits);
            _presenter.ProcessBleUnits(_bleUnits);
        }

        private void ProcessBleConnect()
        {
            _presenter.ProcessBleConnect();
        }

        /// <summary>
        /// Handles a QTD2 status reply. With the NO_TRIP flag set, the code reconnects as the
        /// reported unit type. If a type is reported while none is known, that type is taken and
        /// communication starts with reconfiguration. Otherwise it polls again after one second on
        /// a new thread, so polling goes on until one of the first two cases comes up.
        /// </summary>
        private void ProcessQTD2Status(MsgRspQTD2Status rsp)
        {
            if ((rsp.Status.Status & MsgRspQTD2Status.NO_TRIP) != 0)
            {
                Reconnect((MODBUS.UNIT_TYPE)rsp.Status.UnitType);
            }
            else if (rsp.Status.UnitType != 0 && UnitType == MODBUS.UNIT_TYPE.NONE)
            {
                UnitType = (MODBUS.UNIT_TYPE)rsp.Status.UnitType;
                StartCommunication(true);
            }
            else
            {
                // The one-second wait runs on its own thread, so the receive path is not blocked
                // while polling.
                new Thread(delegate ()
                {
                    Thread.Sleep(1000);
                    GetQTD2Status();
                }).Start();
            }
        }

        /// <summary>
        /// Stores the trend summary, then asks for the first batch of records from Oldest, up to
        /// MAX_QTD_TRENDS of them. Later batches are requested by ProcessQTD2TRecords.
        /// </summary>
        private void ProcessQTD2Trends(MsgRspQTD2Trends rsp)
        {
            _presenter.ProgressStart("Getting Trends from Breaker IQ ...", true);
            _presenter.SetQTD2Trends(rsp.Trends);
            if (rsp.Trends.RecordsNumber > 0)
            {
                QueueMsg(new MsgGetQTD2TRecords(new MsgHdr(MsgCode.GET_QTD2_TRECORDS, 0, Settings.ADR_QTDISPLAY),
                    rsp.Trends.Oldest, (uint)Settings.MAX_QTD_TRENDS));
            }
        }

        private void ProcessQTD2TRecords(MsgRspQTD2TRecords rsp)
        {
            // At most MAX_QTD_TRENDS records of a reply are taken.
            TrendRecord[] trends = new TrendRecord[Math.Min(rsp.RecordsNumber, Settings.MAX_QTD_TRENDS)];
            for (int t = 0; t < trends.Length; t++)
                trends[t] = rsp.Records[t].Record;

            // procRecs is the count of records the presenter reports as processed, and it decides
            // how many are still asked for.
            uint procRecs =_presenter.ProcessQTD2TRecords(trends);

            // More records are requested while the last one received is older than Newest and
            // fewer than the total are processed. With 250 records in all, a batch size of 100 and
            // 100 processed, the next request asks for 100; at 200 processed it asks for 50.
            if (rsp.RecordsNumber > 0 && 
                trends[rsp.RecordsNumber - 1].Time < _presenter.QTD2Trends.Newest &&
                _presenter.QTD2Trends.RecordsNumber > procRecs)
            {
                _presenter.ProgressContinue();
                // The next batch starts one time unit after the last record received, so that
                // record is not fetched again.
                QueueMsg(new MsgGetQTD2TRecords(new MsgHdr(MsgCode.GET_QTD2_TRECORDS, 0, Settings.ADR_QTDISPLAY),
                    trends[rsp.RecordsNumber - 1].Time + 1, 
                    Math.Min((uint)Settings.MAX_QTD_TRENDS, _presenter.QTD2Trends.RecordsNumber - procRecs)));
            }
        }

        private void ProcessNetworkSetup(MsgNetworkConfig rsp)
        {
 
        }


        private void ProcessLogConfig(MsgRspLogConfig rsp)
        {

        }

        private void ProcessLogs(MsgRspLog rsp)
        {

        }
    }
}
