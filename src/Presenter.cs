/*
 * Presenter sits between the Model and the FormMain view and adds no logic of its own. Calls from
 * the form (connect, queue a request, apply settings) pass straight to the model on the caller's
 * thread. Calls from the model (status, errors, decoded register blocks) go to the view through
 * the WinFormsSupport helpers, since they may arrive from communication threads.
 * BeginInvokeIfRequired serves calls that return nothing, and InvokeIfRequired serves those whose
 * result or completion the caller needs. The model learns about the presenter only when the
 * two-argument constructor calls SetPresenter, so that constructor must run before the model sends
 * anything back.
 */
using System;
using static ELVOVIO.Model;
using static ELVOVIO.WinFormsSupport;
using static ELVOVIO.CommIntf;
using static ELVOVIO.TripData;
using static ELVOVIO.ElvoVioMsg;
using static ELVOVIO.ServiceInfo;
using static ELVOVIO.Waveforms;
using static ELVOVIO.Trends;
using static ELVOVIO.FormModbusTest;
using MODBUS;
using System.Windows.Forms;
using static ELVOVIO.ELVOVIO;

namespace ELVOVIO
{
    public class Presenter
    {
        /// <summary>
        /// The model behind every connection and request member. It stays null unless the
        /// two-argument constructor sets it.
        /// </summary>
        private Model _model = null;
        private FormMain _view = null;
        /// <summary>
        /// Model-backed getters and setters read and write the model directly, with no thread
        /// marshaling.
        /// </summary>
        public CONNECTION Connection { get { return _model.Connection; } }
        public byte ConnectionPoint { get { return _model.ConnectionPoint; } }
        public string Server { get { return _model.Server; } set { _model.Server = value; } }
        public UNIT_TYPE UnitType { get { return _model.UnitType; } set { _model.UnitType = value; } }
        /// <summary>
        /// Child controls are read straight off the view without the invoke helpers, so each call
        /// returns the view's current reference.
        /// </summary>
        public Waveforms WaveformsCtrl { get { return _view.WaveformsCtrl; } }
        public TripHistory TripHistoryCtrl { get { return _view.TripHistoryCtrl; } }
        public Trends TrendsCtrl { get { return _view.TrendsCtrl; } }
        public ELVOVIO ElvoVioCtrl { get { return _view.ElvoVioCtrl; } }
        public FormModbusTest ModbusTest { get { return _view.ModbusTest; } }
        public bool DwnldOnly { get { return _model.DwnldOnly; } }
        /// <summary>
        /// For view-backed properties the getter reads directly, but the setter goes through
        /// BeginInvokeIfRequired. The assignment may therefore land after the setter returns, and a
        /// read right after a write from another thread can still see the old value.
        /// </summary>
        public DATA_SOURCE SettingsSource { get { return _view.SettingsSource; } set { _view.BeginInvokeIfRequired((c) => { _view.SettingsSource = value; }); } }
        public UserSettings DispSettings { get { return _view.DispSettings; } set { _view.BeginInvokeIfRequired((c) => { _view.DispSettings = value; }); } }
        public UserSettings InSettings { get { return _view.InSettings; } set { _view.BeginInvokeIfRequired((c) => { _view.InSettings = value; }); } }
        public string BreakerName { get { return _view.BreakerName; } set { _view.BeginInvokeIfRequired((c) => { _view.BreakerName = value; }); } }
        public ServiceInfo SrvInfo { get { return _view.SrvInfo; } set { _view.BeginInvokeIfRequired((c) => { _view.SrvInfo = value; }); } }
        public NetworkBasicConfig NetworkConfig { get { return _view.NetworkConfig; } set { _view.BeginInvokeIfRequired((c) => { _view.NetworkConfig = value; }); } }
        /// <summary>
        /// BLE scan results and the chosen unit are held by the model, not the view.
        /// </summary>
        public BleUnit[] BleUnits { get { return _model.BleUnits; } }
        public BleUnit SelectedBleUnit { get { return _model.SelectedBleUnit; } }
        public SwVer FrmRev { get { return _view.FrmRev; } }
        /// <summary>
        /// These write-only serial-number and firmware-revision setters assign the view's property
        /// directly, without the invoke helper, so the assignment runs on whatever thread calls
        /// them.
        /// </summary>
        public string SerialNumberTU { set { _view.SerialNumberTU = value; } }
        public string SerialNumberLD { set { _view.SerialNumberLD = value; } }
        public string FrmRevLD { set { _view.FrmRevLD = value; } }
        public string FrmRevQTCtrl { set { _view.FrmRevQTCtrl = value; } }
        public string FrmRevQTDisp { set { _view.FrmRevQTDisp = value; } }
        public string FrmRevQTIM { set { _view.FrmRevQTIM = value; } }
        public string FrmRevBleDongle { set { _view.FrmRevBleDongle = value; } }
        public string FrmRevNWBleChip { set { _view.FrmRevNWBleChip = value; } }
        public string FrmRevQTD2BleChip { set { _view.FrmRevQTD2BleChip = value; } }
        public QTD2Trends QTD2Trends { get { return _view.QTD2Trends; } set { _view.BeginInvokeIfRequired((c) => { _view.QTD2Trends = value; }); } }

        /// <summary>
        /// This constructor leaves both _model and _view null. Every other member reaches one of
        /// them, so an instance built this way has nothing to forward to.
        /// </summary>
        public Presenter() { }
        public Presenter(Model model, FormMain view)
        {
            _model = model;
            _view = view;
            // Hands this presenter to the model so the model can call the view-facing methods
            // below.
            _model.SetPresenter(this);
        }

        /// <summary>
        /// The GetConnected overloads all defer to the model. The first defaults to USB, the second
        /// carries full serial or network parameters, and the byte overload takes a destination
        /// address.
        /// </summary>
        public CONNECTION GetConnected(CONNECTION type = CONNECTION.USB) { return _model.GetConnected(type); }
        public CONNECTION GetConnected(CONNECTION type, string com, string server, ushort port, byte address, UNIT_TYPE unit) { return _model.GetConnected(type, com, server, port, address, unit); }
        public CONNECTION GetConnected(byte dst) { return _model.GetConnected(dst); }
        /// <summary>
        /// Port arrival and removal notifications return the connection state the model reports
        /// after handling them.
        /// </summary>
        public CONNECTION DeviceConnected(string port) { return _model.DeviceConnected(port); }
        public CONNECTION DeviceDisconnected(string port) { return _model.DeviceDisconnected(port); }
        public bool Disconnect() { return _model.Disconnect(); }
        public void SetBaudRate(uint rate) { _model.SetBaudRate(rate); }
        public void SetPortAsync(bool async) { _model.SetPortAsync(async); }
        public void Dispose(bool disposing) { _model.Dispose(disposing); }
        public string GetPortName() { return _model.GetPortName(); }
        public void ConfigureTrends()
        {
            _model.ConfigureTrends();
        }
        /// <summary>
        /// Control.Invoke blocks until the UI thread has run the model's StartUpdates, then unboxes
        /// its bool result. This keeps the call synchronous, so the caller sees the real outcome
        /// whether or not it started on the UI thread.
        /// </summary>
        public bool StartUpdates(bool start, bool next)
        {
            if (_view.InvokeRequired)
                return (bool)_view.Invoke(new Func<bool, bool, bool>(_model.StartUpdates), new object[] { start, next });
            else
                return _model.StartUpdates(start, next);
        }
        /// <summary>
        /// Runs the model's StartTimers through the synchronous helper, so the timers are started
        /// on the UI thread before this call returns.
        /// </summary>
        public void StartTimers() { _view.InvokeIfRequired((c) => _model.StartTimers()); }

        /// <summary>
        /// A custom delegate type is needed because the generic Action and Func delegates cannot
        /// declare a ref parameter, and BeginInvoke must be handed a delegate whose signature
        /// matches CompleteMessage.
        /// </summary>
        private delegate void RefBytesDeleg(ref byte[] data);

        /// <summary>
        /// Completes a received message on the UI thread. Off that thread, the method re-queues
        /// itself and returns at once, and the queued call then takes the else branch.
        /// </summary>
        public void CompleteMessage(ref byte[] data)
        {
            if (_view.InvokeRequired)
            {
                // BeginInvoke does not wait, so the caller continues before the model has
                // processed the bytes. The array travels inside the object[] argument list.
                _view.BeginInvoke(new RefBytesDeleg(CompleteMessage), new object[] { data });
            }
            else
            {
                _model.CompleteMessage(ref data);
            }
        }

        /// <summary>
        /// Request-side methods run on the caller's thread. Any response comes back later through
        /// the view-facing methods below.
        /// </summary>
        public void QueueMsg(ElvoVioMsg msg) { _model.QueueMsg(msg); }
        public void QueueModbusTestReqs() { _model.QueueModbusTestReqs(); }
        /// <summary>
        /// quiet is passed through unchanged; how it affects reading is decided by the model.
        /// </summary>
        public ElvoVioMsg ReadResponse(bool quiet) { return _model.ReadResponse(quiet); }
        public void GetSettings(SwVer ver) { _model.GetSettings(ver); }
        public void GetWaveforms() { _model.GetWaveforms(); }
        public void GetTripHistory() { _model.GetTripHistory(); }
        public void GetTrends() { _model.GetTrends(); }
        public void ResetToFactoryDefaults() { _model.ResetToFactoryDefaults(); }
        public void ResetBreakerOperationsCounter() { _model.ResetBreakerOperationsCounter(); }
        public void TripCloseBrk(byte cmd) { _model.TripCloseBrk(cmd); }
        public void SetQT(ushort cmd) { _model.SetQT(cmd); }
        public void SetBreakerName(string name) { _model.SetBreakerName(name); }
        public void SetServiceInfo(ServiceInfo si) { _model.SetServiceInfo(si); }
        public void ClearTripHistory() { _model.ClearTripHistory(); }
        public void ClearEnergy() { _model.ClearEnergy(); }
        public void ClearAlarms() { _model.ClearAlarms(); }
        public void ResetPowerDemand() { _model.ResetPowerDemand(); }
        public void BleScan() { _model.BleScan(); }
        public void BleConnect(byte[] mac) { _model.BleConnect(mac); }
        public void BlePIN(byte[] mac, uint pin) { _model.BlePIN(mac, pin); }
        /// <summary>
        /// The unit type, the system flag and all three settings structures go to the model
        /// together, so the model can choose which of them to write.
        /// </summary>
        public void ApplySettings(UNIT_TYPE unit, bool system, SystemSettings syssets, DeviceSettings settings, RS485Configuration config)
        {
            _model.ApplySettings(unit, system, syssets, settings, config);
        }
        public void ApplyTimeDate(TimeDate td) { _model.ApplyTimeDate(td); }
        public void ApplyNetworkSettings(NetworkConfig config) { _model.ApplyNetworkSettings(config); }
        /// <summary>
        /// period travels alongside the register-2 device settings; its use is up to the model.
        /// </summary>
        public void ApplySettingsRegs2(DevSettingsRegs2 dev2, byte period) { _model.ApplySettingsRegs2(dev2, period); }

        /////////////////////////////////////////////////////////////////////////
        public void UpdateStatus(CONNECTION connection, SwVer ver) { _view.BeginInvokeIfRequired((c) => _view.UpdateStatus(connection, ver)); }
        public void IntfPortError(object msg) { _view.BeginInvokeIfRequired((c) => _view.IntfPortError(msg)); }
        public void CommunicationError(object msg) { _view.BeginInvokeIfRequired((c) => _view.CommunicationError(msg)); }
        public void InternalError(object msg) { _view.BeginInvokeIfRequired((c) => _view.InternalError(msg)); }
        /// <summary>
        /// Only msg is forwarded to the view's ShowError.
        /// </summary>
        public void ShowError(object msg, bool clear) { _view.BeginInvokeIfRequired((c) => _view.ShowError(msg)); }
        public void ShowMessage(string msg) { _view.BeginInvokeIfRequired((c) => _view.ShowMessage(msg)); }
        public void ShowNoFTDI() { _view.BeginInvokeIfRequired((c) => _view.ShowNoFTDI()); }
        public void ShowNoTripUnit() { _view.BeginInvokeIfRequired((c) => _view.ShowNoTripUnit()); }
        public void CloseNoTripUnit() { _view.BeginInvokeIfRequired((c) => _view.CloseNoTripUnit()); }
        public void ShowConnectionStatus() { _view.BeginInvokeIfRequired((c) => _view.ShowConnectionStatus()); }
        /// <summary>
        /// locked defaults to false and is passed through to the view's progress display.
        /// </summary>
        public void ProgressStart(string text, bool locked = false) { _view.BeginInvokeIfRequired((c) => _view.ProgressStart(text, locked)); }
        public void ProgressContinue() { _view.BeginInvokeIfRequired((c) => _view.ProgressContinue()); }
        public void ProgressHide() { _view.BeginInvokeIfRequired((c) => _view.ProgressHide()); }
        public void CheckLicense() { _view.BeginInvokeIfRequired((c) => _view.CheckLicense()); }
        public void SetSystemSettings(DevSettingsRegs1 settings) { _view.BeginInvokeIfRequired((c) => _view.SetSystemSettings(settings)); }
        public void DisplaySysSettings() { _view.BeginInvokeIfRequired((c) => _view.DisplaySysSettings()); }
        public void DisableTabs() { _view.BeginInvokeIfRequired((c) => _view.DisableTabs()); }
        public void ReconfigureUnit(CONNECTION type) { _view.BeginInvokeIfRequired((c) => _view.ReconfigureUnit(type)); }
        public void EnableSettingsGrps(bool enable) { _view.BeginInvokeIfRequired((c) => _view.EnableSettingsGrps(enable)); }
        public void InitDynamics() { _view.BeginInvokeIfRequired((c) => _view.InitDynamics()); }
        /// <summary>
        /// One update carries status, alarms, measurements, demand and a trend record, so the view
        /// receives them together in a single queued call.
        /// </summary>
        public void ProcessDynamics(StatusTU status, RelayAlarms alarms, Measurements measures, PowerDemand demand, TrendRecord trend) { _view.BeginInvokeIfRequired((c) => _view.ProcessDynamics(status, alarms, measures, demand, trend)); }
        public void ProcessPersonality(Personality personality) { _view.BeginInvokeIfRequired((c) => _view.ProcessPersonality(personality)); }
        public void DisplayAlarms(RelayAlarms alms) { _view.BeginInvokeIfRequired((c) => _view.DisplayAlarms(alms)); }
        public void DisplayStatusTU(StatusTU stat) { _view.BeginInvokeIfRequired((c) => _view.DisplayStatusTU(stat)); }
        public void SetWaveforms(SwVer version) { _view.BeginInvokeIfRequired((c) => _view.SetWaveforms(version)); }
        public void SetWaveformsRMS(ValuesRMS rms, TimeDate time) { _view.BeginInvokeIfRequired((c) => _view.SetWaveformsRMS(rms, time)); }
        /// <summary>
        /// Uses the blocking helper, unlike its neighbours, so the caller does not continue until
        /// the view has processed hist.
        /// </summary>
        public void ProcessTripHistory(TripHist hist, bool waveforms = false) { _view.InvokeIfRequired((c) => _view.ProcessTripHistory(hist, waveforms)); }
        public void ProcessTripWaveforms() { _view.BeginInvokeIfRequired((c) => _view.ProcessTripWaveforms()); }
        public void DisplaySettings(DeviceSettings settings) { _view.BeginInvokeIfRequired((c) => _view.DisplaySettings(settings)); }
        public void ProcessRS485Config(RS485Configuration config) { _view.BeginInvokeIfRequired((c) => _view.ProcessRS485Config(config)); }
        /// <summary>
        /// The view gets the array passed in here, which may be the same one the model exposes
        /// through BleUnits.
        /// </summary>
        public void ProcessBleUnits(BleUnit[] units) { _view.BeginInvokeIfRequired((c) => _view.ProcessBleUnits(units)); }
        public void ProcessBleConnect() { _view.BeginInvokeIfRequired((c) => _view.ProcessBleConnect()); }
        public void SetQTD2Trends(QTD2Trends trends) { _view.BeginInvokeIfRequired((c) => _view.SetQTD2Trends(trends)); }
        /// <summary>
        /// recordCount is returned only after the lambda assigns it. This relies on InvokeIfRequired
        /// running the call before returning; if it has not, the caller gets 0.
        /// </summary>
        public uint ProcessQTD2TRecords(TrendRecord[] records) { uint recordCount = 0; _view.InvokeIfRequired((c) => recordCount = _view.ProcessQTD2TRecords(records)); return recordCount; }
        /// <summary>
        /// Like the other Regs2 handlers, this queues the call and returns without waiting.
        /// </summary>
        public void ProcessUnitSettings(UnitSettingsRegs2 settings) { _view.BeginInvokeIfRequired((c) => _view.ProcessUnitSettings(settings)); }
        public void ProcessSysSettings(SysSettingsRegs2 settings) { _view.BeginInvokeIfRequired((c) => _view.ProcessSysSettings(settings)); }
        public void ProcessSysSettingsEx(SysSettingsRegs2Ex settings) { _view.BeginInvokeIfRequired((c) => _view.ProcessSysSettingsEx(settings)); }
        public void ProcessMiscSettings(MiscSettingsRegs2 settings) { _view.BeginInvokeIfRequired((c) => _view.ProcessMiscSettings(settings)); }
        public void ProcessAlarms(AlarmsRegs2 alarms) { _view.BeginInvokeIfRequired((c) => _view.ProcessAlarms(alarms)); }
        public void ProcessReadings(ReadingsRegs2 readings) { _view.BeginInvokeIfRequired((c) => _view.ProcessReadings(readings)); }
        public void ProcessPowerDemand(PowerDemandRegs2 demand) { _view.BeginInvokeIfRequired((c) => _view.ProcessPowerDemand(demand)); }
        public void ProcessDevSettings(DevSettingsRegs2 settings) { _view.BeginInvokeIfRequired((c) => _view.ProcessDevSettings(settings)); }
        /// <summary>
        /// System and device register blocks are delivered in one call, so the view sees a matching
        /// pair.
        /// </summary>
        public void ProcessUserSettings(SysSettingsRegs2 sys, DevSettingsRegs2 dev) { _view.BeginInvokeIfRequired((c) => _view.ProcessUserSettings(sys, dev)); }
        /// <summary>
        /// Uses the same capture-and-return pattern as ProcessQTD2TRecords, but for a reference
        /// result. tripData stays null unless the lambda has assigned the view's converted record.
        /// </summary>
        public TripData ConvertTripData(int t, TripDataRegs2 td) { TripData tripData = null; _view.InvokeIfRequired((c) => tripData = _view.ConvertTripData(t, td)); return tripData; }
        /// <summary>
        /// set, cycle and type are passed through untouched, so the view can tell which sample
        /// group of which capture this block belongs to.
        /// </summary>
        public void ProcessSampleGrp(SampleGrpRegs2 data, TimeDate time, int set, int cycle, int type) { _view.BeginInvokeIfRequired((c) => _view.ProcessSampleGrp(data, time, set, cycle, type)); }
        /// <summary>
        /// Register-1 overloads sit beside the register-2 ones. C# picks the overload from the
        /// argument's static type, such as UnitSettingsRegs1 versus UnitSettingsRegs2.
        /// </summary>
        public void ProcessUnitSettings(MODBUS.UnitSettingsRegs1 settings) { _view.BeginInvokeIfRequired((c) => _view.ProcessUnitSettings(settings)); }
        public void ProcessSettings3(DevSettingsRegs1Ex3 settings3) { _view.BeginInvokeIfRequired((c) => _view.ProcessSettings3(settings3)); }
        public void ProcessTripHist(TripHistRegs1 hist1) { _view.BeginInvokeIfRequired((c) => _view.ProcessTripHist(hist1)); }
        public void ProcessTripHistExt(TripHistRegs1Ex hist1ex) { _view.BeginInvokeIfRequired((c) => _view.ProcessTripHistExt(hist1ex)); }
        /// <summary>
        /// This overload takes the register-1 alarm block, while the RelayAlarms overload above
        /// takes the relay alarm structure. Both reach the view's matching DisplayAlarms.
        /// </summary>
        public void DisplayAlarms(AlarmsRegs1 alarms) { _view.BeginInvokeIfRequired((c) => _view.DisplayAlarms(alarms)); }
        /// <summary>
        /// The register-1 status display is fed from the alarm register block rather than a
        /// StatusTU.
        /// </summary>
        public void DisplayStatusTU(AlarmsRegs1 alarms) { _view.BeginInvokeIfRequired((c) => _view.DisplayStatusTU(alarms)); }
        public void DisplayReadings(ReadingsRegs1 readings) { _view.BeginInvokeIfRequired((c) => _view.DisplayReadings(readings)); }

    }
}
