/*
 * Routes data between the main form's tabs and disk or printer. ProcessSampleGrp and
 * ProcessTripHistory take sample groups and trip history arriving from the trip unit and pass them
 * to the waveform or trip-history controls; while Upgrading is set they also save a timestamped
 * trip-history file. The open, save and parse methods for settings, waveforms, trends, trip
 * history, TCC data and tests each wrap one control's file routine, clear the matching file-name
 * field when it throws, and report through ShowError. SaveLogs packs many of the same outputs into
 * one zip. The Print*Page handlers share the _printPage counter across the PrintPage events that
 * Print starts.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Runtime.Versioning;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Linq;

using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;

namespace ELVOVIO
{
  public partial class FormMain : Form
  {
    /// <summary>
    /// Called once per received sample group. Set 0 carries live waveforms; set n (n ≥ 1) belongs
    /// to trip buffer n-1. Display and line-to-line conversion wait for the group with type 6 and
    /// cycle 4.
    /// </summary>
    public void ProcessSampleGrp(MODBUS.SampleGrpRegs2 data, TimeDate time, int set, int cycle, int type)
    {
      _frmProgress.SetMsgText("Getting Samples from Trip Unit ...", false);

      if (set == 0)
      {
        // Live samples are stored under the time passed in; the trip branch below uses the stored
        // trip time instead.
        waveformsCtrl.SetSampleGroup(0, cycle, type, time, data.samples);

        // Only firmware below FULL_MODBUS_SUPPORT takes this path, which builds the RMS values
        // locally from _dynamics.Measures.
        if (settingsCtrl.FrmRev < MODBUS.ModbusConst.FULL_MODBUS_SUPPORT)
        {
          // A new ValuesRMS is made on every call, so on the cycle-4 call only its Version is used
          // and the measures copied at cycle 0 are not carried over.
          ValuesRMS tempRMS = new ValuesRMS(Settings.REL_4_VERSION);
          if (cycle == 0)
          {
            Support.CopyObjects(_dynamics.Measures, tempRMS);
            waveformsCtrl.SetWaveformsRMS(tempRMS);
          }
          else if (type == 6 && cycle == 4)
          {
            waveformsCtrl.ConvertToLineToLine();
            SetWaveforms(tempRMS.Version);
          }
        }
      }
      else
      {
        // Set 1 writes trip buffer 0 and takes its timestamp from TripBuf[0].Time, so that buffer
        // must already exist in TripHist.
        tripHistoryCtrl.SetSampleGroup(set - 1, cycle, type, tripHistoryCtrl.TripHist.TripBuf[(set - 1)].Time, data.samples);
        if (type == 6)
        {
          tripHistoryCtrl.InitConvDescriptors(set - 1, tripHistoryCtrl.TripHist);
          // For example, if GetMaxTrip returns 3, the trip waveforms are converted and shown only
          // on set 3, cycle 4, type 6, which is the last group of the last trip.
          if ((set == tripHistoryCtrl.GetMaxTrip()) && (cycle == 4))
          {
            tripHistoryCtrl.ConvertToLineToLine();
            tripHistoryCtrl.DisplayTripWaveforms();
          }
        }
      }
      // Reached on every path, so the progress display advances even when a group triggers nothing
      // else.
      ProgressContinue();
    }

    public void SetWaveformsRMS(ValuesRMS rms, TimeDate time)
    {
      waveformsCtrl.SetWaveformsRMS(rms, settingsCtrl.Multiplier, time);
    }

    public void ProcessTripHistory(TripHist hist, bool waveforms)
    {
      try
      {
        // The history now comes from the unit, so the file name is cleared and later trip-history
        // print pages get an empty file name.
        triphistIntf.TripHist = hist;
        triphistIntf.UnitType = UnitType;
        triphistIntf.DisplayTripHistory(BreakerName);
        triphistIntf.TripHistorySource = DATA_SOURCE.DATA_TRIP_UNIT;
        _tripHistFile = string.Empty;
        // Clear is enabled only while trips are held (TripHistory.UpdateStatus).
        ShowConnectionStatus();

        // The null-conditional makes a null _brkCtrl compare as not false, so both a missing and a
        // disposed control are skipped.
        if (_brkCtrl?.IsDisposed == false) {
          _brkCtrl.UpdateStatus(hist);
        }

        // During an upgrade the save happens here only when no trip waveforms will follow
        // (waveforms false or NumBufs 0); otherwise ProcessTripWaveforms saves once the waveforms
        // are in, so the file holds them.
        if (Upgrading)
        {
          if (!waveforms || (hist.NumBufs == 0))
          {
            SaveTripHistory(MakeTimeStampedName("TripHistory", ".cff"));
            Upgrading = false;
          }
        }
      }
      catch (Exception e)
      {
        // Any failure above, including the upgrade save, ends up here, and Upgrading stays set if
        // the save threw.
        InternalError(e, null);
      }
    }

    public void ProcessTripWaveforms()
    {
      tripHistoryCtrl.DisplayTripWaveforms();

      // The second half of the upgrade save begun in ProcessTripHistory, run after the waveforms
      // are on screen.
      if (Upgrading)
      {
        SaveTripHistory(MakeTimeStampedName("TripHistory", ".cff"));
        Upgrading = false;
      }
    }

    /// <summary>
    /// Each index is an item's MergeIndex minus the USA item's, so the items' MergeIndex values
    /// must run 0, 1, 2 apart in the order USA, Canada, EU to match the array in
    /// CheckColorsMenuItem. An unknown name changes nothing.
    /// </summary>
    private void SetPhaseColors(string colorName)
    {
      if (colorName == COLOR_NAME_USA)
      {
        CheckColorsMenuItem((phaseColorsUSAToolStripMenuItem.MergeIndex - phaseColorsUSAToolStripMenuItem.MergeIndex), DisplayConv.COLORS_US, colorName);
      }
      else if (colorName == COLOR_NAME_CA)
      {
        CheckColorsMenuItem((phaseColorsCanadaToolStripMenuItem.MergeIndex - phaseColorsUSAToolStripMenuItem.MergeIndex), DisplayConv.COLORS_CA, colorName);
      }
      else if (colorName == COLOR_NAME_EU)
      {
        CheckColorsMenuItem((phaseColorsEUToolStripMenuItem.MergeIndex - phaseColorsUSAToolStripMenuItem.MergeIndex), DisplayConv.COLORS_EU, colorName);
      }
    }

    /// <summary>
    /// Checks exactly one of the three items, swaps the shared colour table, repaints every
    /// colour-using control and stores the name so it persists across runs.
    /// </summary>
    private void CheckColorsMenuItem(int index, Color[] colors, string colorName)
    {
      ToolStripMenuItem[] items = new ToolStripMenuItem[] {
        phaseColorsUSAToolStripMenuItem, phaseColorsCanadaToolStripMenuItem, phaseColorsEUToolStripMenuItem };
      for (int i = 0; i < items.Length; i++)
      {
        items[i].Checked = (i == index);
      }

      // DisplayConv.COLORS is shared, so it must be set before SetColors and the refreshes below
      // read it.
      DisplayConv.COLORS = colors;
      SetColors();
      Invalidate();
      waveformsCtrl.Refresh();
      tripHistoryCtrl.Refresh();
      Properties.Settings.Default[COLOR_TAG] = colorName;
      Properties.Settings.Default.Save();
    }

    private void SetColors()
    {
      waveformsCtrl.SetColors();
      tripHistoryCtrl.SetColors();
      trendsCtrl.SetColors();
    }

    private void OpenSettings()
    {
      try
      {
        // A false result counts as a failed open, just like an exception, and clears the stored
        // file name.
        if (!settingsIntf.ParseSettings(_settingsFile, _serialNumberTU)) {
          _settingsFile = string.Empty;
        }
      }
      catch (Exception e)
      {
        ShowError(e, null);
        _settingsFile = string.Empty;
      }
      finally
      {
        ShowConnectionStatus();
      }
    }

    private void SaveSettings(string file)
    {
      try
      {
        _logWriter.log(string.Format("Save Settings To File \"{0}\"", file));
        // FileMode.Create truncates an existing file, so a failed write can leave a partial file
        // behind.
        using (FileStream fs = new FileStream(file, FileMode.Create))
        {
          settingsIntf.SaveSettings(fs, _brkName, FrmRev?.ToString(), _frmRevLD, _serialNumberTU, _serialNumberLD);
        }
      }
      catch (Exception e)
      {
        ShowError(e, null);
        _settingsFile = string.Empty;
      }
      finally
      {
        ShowConnectionStatus();
        _logWriter.log("Save Settings End");
      }
    }

    private void SaveWaveforms()
    {
      try
      {
        _logWriter.log(string.Format("Save Waveforms To File \"{0}\"", _waveformFile));
        using (FileStream fs = new FileStream(_waveformFile, FileMode.Create))
        {
          // Counts as VDM powered only when status bit 0x4 is set and bit 0x8 is clear. SaveLogs and
          // the waveform and trends printing repeat this test, so keep them in step.
          bool vdmPowered = ((_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0) &&
            ((_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_NOT_POWERED) == 0);
          // gfig is true when either DevSettings.GFType or GFQTType equals 2.
          bool gfig = (settingsIntf.InSettings.DevSettings.GFType == 2) || (settingsIntf.InSettings.DevSettings.GFQTType == 2);
          waveformsCtrl.SaveWaveforms(fs, vdmPowered, settingsIntf.InSettings.SysSettings.CTRating,
            settingsIntf.InSettings.SysSettings.Frequency, gfig, _brkName, _serialNumberTU, _serialNumberLD, FrmRev?.ToString(), _frmRevLD);
        }
      }
      catch (Exception e)
      {
        ShowError(e, null);
        _waveformFile = string.Empty;
      }
      finally
      {
        ShowConnectionStatus();
        _logWriter.log("Save Waveforms End");
      }
    }

    /// <summary>
    /// On failure _trendsFile is cleared before ShowError, so the status refresh in finally sees
    /// the cleared name.
    /// </summary>
    private void OpenTrends()
    {
      try
      {
        trendsCtrl.OpenTrends(_trendsFile);
      }
      catch (Exception e)
      {
        _trendsFile = string.Empty;
        ShowError(e, null);
      }
      finally
      {
        ShowConnectionStatus();
      }
    }

    private void SaveTrends()
    {
      try
      {
        // Unlike the other saves, the control opens the file itself from the path and the serial
        // number of the load device is not passed.
        trendsCtrl.SaveTrends(_trendsFile, _brkName, FrmRev?.ToString(), _serialNumberTU);
      }
      catch (Exception e)
      {
        _trendsFile = string.Empty;
        ShowError(e, null);
      }
      finally
      {
        ShowConnectionStatus();
      }
    }

    private void SaveTripHistory(string file)
    {
      try
      {
        _logWriter.log(string.Format("Save Trip History To File \"{0}\"", file));
        using (FileStream fs = new FileStream(file, FileMode.Create))
        {
          // With triphistIntf null nothing is written, but the file has already been created,
          // empty.
          triphistIntf?.SaveTripHistory(fs, settingsIntf.InSettings.SysSettings.Frequency, _brkName,
            _serialNumberTU, _serialNumberLD, FrmRev?.ToString(), _frmRevLD);
        }
      }
      catch (Exception e)
      {
        ShowError(e, null);
        _tripHistFile = string.Empty;
      }
      finally
      {
        ShowConnectionStatus();
        _logWriter.log("Save Trip History End");
      }
    }

    private void ParseWaveforms()
    {
      try
      {
        _logWriter.log(string.Format("Parse Waveforms From File \"{0}\"", _waveformFile));
        // The reader is disposed before the display update, and Source and WaveformsSource are set
        // only if parsing succeeded, because an exception skips them.
        using (StreamReader sr = new StreamReader(_waveformFile))
        {
          ValuesRMS rms = new ValuesRMS();
          waveformsCtrl.ParseWaveforms(rms, 0, sr);
          waveformsCtrl.SetWaveformsRMS(rms);
        }
        waveformsCtrl.DisplayReadingsWaveforms();
        waveformsCtrl.Source = _waveformFile;
        waveformsCtrl.WaveformsSource = DATA_SOURCE.DATA_FILE;
        _logWriter.log("Parse Waveforms End");
      }
      catch (Exception e)
      {
        ShowError(e, null);
        _waveformFile = string.Empty;
      }
    }

    private void ParseTripHist()
    {
      try
      {
        _logWriter.log(string.Format("Parse Trip Hist From File \"{0}\"", _tripHistFile));
        using (StreamReader sr = new StreamReader(_tripHistFile))
        { 
          // Both the path and the open reader are passed; the path is what the trip history keeps
          // as its source.
          triphistIntf.ParseTripHist(_tripHistFile, sr);
        }
        _logWriter.log("Parse Trip Hist End");
      }
      catch (Exception e)
      {
        ShowError(e, null);
        _tripHistFile = string.Empty;
      }
    }

    private void OpenTCC()
    {
      try
      {
        tccCtrl.OpenTestData(_tccFile);
      }
      catch (Exception e)
      {
        ShowError(e, null);
        _tccFile = string.Empty;
      }
      finally
      {
        ShowConnectionStatus();
      }
    }

    private void SaveTCC()
    {
      try
      {
        _logWriter.log(string.Format("Save TCC Test Data To File \"{0}\"", _tccFile));
        using (FileStream fs = new FileStream(_tccFile, FileMode.Create))
        {
          // FrmRev is passed as is, not as a string as in the other saves.
          tccCtrl.SaveTestData(fs, _brkName, FrmRev, _frmRevLD, _serialNumberTU, _serialNumberLD);
        }
        // The control's Source is updated only after the file closes without error.
        tccCtrl.Source = _tccFile;
      }
      catch (Exception e)
      {
        ShowError(e, null);
        _tccFile = string.Empty;
      }
      finally
      {
        ShowConnectionStatus();
        _logWriter.log("Save TCC Test Data End");
      }
    }

    private void OpenBreakerTests()
    {
      try
      {
        testsCtrl.OpenBreakerTests(_testsBreakerFile);
      }
      catch (Exception e)
      {
        _testsBreakerFile = string.Empty;
        ShowError(e, null);
      }
      finally
      {
        // Runs in finally, so after a failed open Source becomes the emptied file name.
        testsCtrl.Source = _testsBreakerFile;
        ShowConnectionStatus();
      }
    }

    private void SaveBreakerTests()
    {
      try
      {
        testsCtrl.SaveBreakerTests(_testsBreakerFile, _brkName, FrmRev?.ToString(), _serialNumberTU);
      }
      catch (Exception e)
      {
        _testsBreakerFile = string.Empty;
        ShowError(e, null);
      }
      finally
      {
        ShowConnectionStatus();
      }
    }

    private void OpenTripUnitTests()
    {
      try
      {
        testsTripUnitCtrl.OpenTripUnitTests(_testsTripUnitFile);
      }
      catch (Exception e)
      {
        _testsTripUnitFile = string.Empty;
        ShowError(e, null);
      }
      finally
      {
        testsTripUnitCtrl.Source = _testsTripUnitFile;
        ShowConnectionStatus();
      }
    }

    private void SaveTripUnitTests()
    {
      try
      {
        testsTripUnitCtrl.SaveTripUnitTests(_testsTripUnitFile, _brkName, FrmRev?.ToString(), _serialNumberTU);
      }
      catch (Exception e)
      {
        _testsTripUnitFile = string.Empty;
        ShowError(e, null);
      }
      finally
      {
        ShowConnectionStatus();
      }
    }

    private void SaveLogs(string path)
    {
      try
      {
        _logWriter.log("Saving logs…");
        // The name carries a fourteen-digit timestamp to the second; a second save in the same
        // second overwrites the first because of FileMode.Create.
        using (FileStream fs =
              new FileStream(Path.Combine(path, "Logs" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip"), FileMode.Create))
        {
          // The archive is disposed before the file stream, which lets the zip be completed before
          // the file closes. Any exception stops the remaining entries and leaves a partial zip.
          using (ZipArchive archive = new ZipArchive(fs, ZipArchiveMode.Create))
          {
            using (MemoryStream ms = new MemoryStream())
            {
              XDocument xdoc = settingsIntf?.SaveSettings(ms, _brkName, FrmRev?.ToString(), _frmRevLD, _serialNumberTU, _serialNumberLD);
              Logs.ArchiveAddString(archive, "Settings.xml", xdoc?.ToString());
            }
            using (MemoryStream ms = new MemoryStream())
            {
              XDocument xdoc = FormDiagnostics.SaveDiagnostics();
              Logs.ArchiveAddString(archive, "Diagnostics.xml", xdoc?.ToString());
            }
            using (MemoryStream ms = new MemoryStream())
            {
              XDocument xdoc = FormTiming.SaveTiming();
              Logs.ArchiveAddString(archive, "Timing.xml", xdoc?.ToString());
            }
            using (MemoryStream ms = new MemoryStream())
            {
              XDocument xdoc = FormTrends.SaveTrends();
              Logs.ArchiveAddString(archive, "Trends.xml", xdoc?.ToString());
            }
            // Trip history needs SysSettings.Frequency, so it is skipped while no settings have
            // been read.
            if (settingsIntf?.InSettings != null)
            {
              using (MemoryStream ms = new MemoryStream())
              {
                string csv = triphistIntf?.SaveTripHistory(ms, settingsIntf.InSettings.SysSettings.Frequency, _brkName,
                  _serialNumberTU, _serialNumberLD, FrmRev?.ToString(), _frmRevLD);
                Logs.ArchiveAddString(archive, "TripHistory.cff", csv);
              }
            }
            // Waveforms and TCC data are added only for these three unit types; waveforms again
            // need settings for CT rating, frequency and the gfig test.
            if ((UnitType == MODBUS.UNIT_TYPE.ELVOVIO_II) || (UnitType == MODBUS.UNIT_TYPE.ELVOVIO_GF) || (UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW))
            {
              if (settingsIntf?.InSettings != null)
              {
                using (MemoryStream ms = new MemoryStream())
                {
                  bool vdmPowered = ((_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0) &&
                    ((_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_NOT_POWERED) == 0);
                  bool gfig = (settingsIntf.InSettings.DevSettings.GFType == 2) || (settingsIntf.InSettings.DevSettings.GFQTType == 2);
                  string csv = waveformsCtrl.SaveWaveforms(ms, vdmPowered, settingsIntf.InSettings.SysSettings.CTRating, settingsIntf.InSettings.SysSettings.Frequency, gfig,
                    _brkName, _serialNumberTU, _serialNumberLD, FrmRev?.ToString(), _frmRevLD);
                  Logs.ArchiveAddString(archive, "Waveforms.cff", csv);
                }
              }
              using (MemoryStream ms = new MemoryStream())
              {
                XDocument xdoc = tccCtrl.SaveTestData(ms, _brkName, FrmRev, _frmRevLD, _serialNumberTU, _serialNumberLD);
                Logs.ArchiveAddString(archive, "TCC.xml", xdoc?.ToString());
              }
            }
            Logs.ArchiveAddString(archive, "BreakerTests.csv", testsCtrl.CollectTests());
            Logs.ArchiveAddString(archive, "TripUnitTests.csv", testsTripUnitCtrl.CollectTests());
            using (MemoryStream ms = new MemoryStream()) {
              // The stream is rewound after Save because Save leaves the position at the end and
              // the archive copy reads from the current position.
              Image img = GetScreen();
              img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
              ms.Position = 0;
              Logs.ArchiveAddStream(archive, "Screen.png", ms);
            }
            // The flag is true when the argument count equals S1L_COMMAND_LINE_ARGS;
            // GetCommandLineArgs counts the program path as its first element.
            Logs.SaveLogs(archive, _logWriter.GetLog(), Environment.GetCommandLineArgs().Length == S1L_COMMAND_LINE_ARGS);
          }
        }
      }
      catch (Exception e)
      {
        ShowError(e, null);
      }
    }

    private void SaveLogsToFolder()
    {
      FolderBrowserDialog dlg = new FolderBrowserDialog();
      if (dlg.ShowDialog() == DialogResult.OK)
        SaveLogs(dlg.SelectedPath);
    }

    private void SetTrends()
    {
      try
      {
        // The casts throw if a stored setting has a different type, and the catch then reports it
        // without opening the dialog.
        bool enabled = (bool)Properties.Settings.Default["TrendsEnabled"];
        ushort storeTime = (ushort)Properties.Settings.Default["TrendsStoreTime"];
        ushort storePeriod = (ushort)Properties.Settings.Default["TrendsStorePeriod"];
        string location = (string)Properties.Settings.Default["TrendsLocation"];
        using (FormTrends frm = new FormTrends(enabled, storeTime, storePeriod, location))
        {
          if (frm.ShowDialog() == DialogResult.OK)
          {
            Properties.Settings.Default["TrendsEnabled"] = frm.TrendsEnabled;
            Properties.Settings.Default["TrendsStoreTime"] = frm.StoreTime;
            Properties.Settings.Default["TrendsStorePeriod"] = frm.StorePeriod;
            Properties.Settings.Default["TrendsLocation"] = frm.StoreLocation;
            Properties.Settings.Default.Save();
            // enabled still holds the value from before the dialog, so the tabs are rebuilt only
            // when the flag actually changed; trend configuration is redone on every OK.
            if (enabled != (bool)Properties.Settings.Default["TrendsEnabled"])
            {
              ConfigureTabs(UnitType, _presenter.Connection);
            }
            _presenter.ConfigureTrends();
          }
        }
      }
      catch (Exception e)
      {
        ShowError(e, null);
      }
    }

    /// <summary>
    /// Does nothing when trend is null. Fields with matching names are copied first, and the energy
    /// and status fields are then overwritten.
    /// </summary>
    private void CopyTrendsRecord(StatusTU status, RelayAlarms alarms, Measurements measures, TrendRecord trend)
    {
      try
      {
        if (trend != null)
        {
          Support.CopyCastObjects(measures, trend);
          // Integer division and the cast truncate. For example, WHr 2,500,999 gives 2500, and 999
          // gives 0.
          trend.KWHr = (int)(measures.WHr / 1000);
          trend.KVAHr = (int)(measures.VAHr / 1000);
          trend.Status = status.Status;
          // Only status bits allowed by the display mask are kept in the record's mask.
          trend.StatusMask = status.Mask & GetStatusDisplayMask();
          trend.RelAlarms = alarms.AlarmsRelay;
        }
      }
      catch (Exception e)
      {
        ShowError(e, null);
      }
    }

    /// <summary>
    /// Orientation and name are set before the dialog so it shows them. Print then raises PrintPage
    /// events that one of the handlers below serves.
    /// </summary>
    private void Print(string name, bool landscape)
    {
      try
      {
        printDocument1.DefaultPageSettings.Landscape = landscape;
        printDocument1.DocumentName = name;
        printDialog1.Document = printDocument1;
        if (printDialog1.ShowDialog() == DialogResult.OK)
        {
          printDocument1.Print();
        }
      }
      catch (Exception e)
      {
        ShowError(e, null);
      }
    }

    private void PrintSettingsPage(PrintPageEventArgs e)
    {
      try
      {
        _logWriter.log(string.Format("Print Settings Page {0}", _printPage));
        // _printPage++ passes the current number and then advances it, so successive PrintPage
        // events get successive page numbers from the shared counter.
        settingsIntf.PrintSettingsPage((e), _printPage++, _settingsFile, _brkName, _serialNumberTU, _serialNumberLD, FrmRev?.ToString(), _frmRevLD);
      }
      catch (Exception ex)
      {
        ShowError(ex, null);
      }
    }

    private void PrintWaveformsPage(PrintPageEventArgs e)
    {
      try
      {
        _logWriter.log(string.Format("Print Waveforms Page {0}", _printPage));
        // The VDM test is the same one used in SaveWaveforms and SaveLogs.
        waveformsCtrl.PrintWaveformsPage(e, _printPage++, (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0 &&
          (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_NOT_POWERED) == 0, _brkName, _serialNumberTU, _serialNumberLD, FrmRev?.ToString(), _frmRevLD);
      }
      catch (Exception ex)
      {
        ShowError(ex, null);
      }
    }

    private void PrintTrendsPage(PrintPageEventArgs e)
    {
      try
      {
        _logWriter.log(string.Format("Print Trends Page {0}", _printPage));
        trendsCtrl.PrintTrendsPage(e, _printPage++, (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0 &&
          (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_NOT_POWERED) == 0, _brkName, _serialNumberTU, _serialNumberLD, settingsIntf.FrmRev.ToString(), _frmRevLD);
      }
      catch (Exception ex)
      {
        ShowError(ex, null);
      }
    }

    private void PrintTripHistoryPage(PrintPageEventArgs e)
    {
      try
      {
        _logWriter.log(string.Format("Print Trip History Page {0}", _printPage));
        // Off the trip history tab, printing goes through triphistIntf; on it, through the tab's
        // TripHistory control.
        if (tabControl.SelectedTab != tabTripHistory)
        {
          triphistIntf.PrintTripHistoryPage(e, _printPage++, _tripHistFile, _brkName, _serialNumberTU, _serialNumberLD, FrmRev?.ToString(), _frmRevLD);
        }
        else
        {
          tripHistoryCtrl.PrintTripHistoryPage(e, _printPage++, _tripHistFile, _brkName, _serialNumberTU, _serialNumberLD, FrmRev?.ToString(), _frmRevLD);
        }
      }
      catch (Exception ex)
      {
        ShowError(ex, null);
      }
    }

    private void PrintTCCPage(PrintPageEventArgs e)
    {
      try
      {
        _logWriter.log(string.Format("Print TCC Page {0}", _printPage));
        // When the settings came from a file, the header uses that file's source and serial
        // numbers rather than those of the connected unit.
        if (settingsIntf.SettingsSource != DATA_SOURCE.DATA_FILE)
        {
          tccCtrl.PrintTCCPage(e, _printPage++, _tccFile, _brkName, _serialNumberTU, _serialNumberLD, FrmRev?.ToString(), _frmRevLD);
        }
        else
        {
          tccCtrl.PrintTCCPage(e, _printPage++, _tccFile, settingsIntf.Source, settingsIntf.SerNumTU, settingsCtrl.SerNumLD, FrmRev?.ToString(), settingsCtrl.FrmRevLD);
        }
      }
      catch (Exception ex)
      {
        ShowError(ex, null);
      }
    }

    private void PrintBreakerTestsPage(PrintPageEventArgs e)
    {
      try
      {
        _logWriter.log(string.Format("Print Breaker Tests Page {0}", _printPage));
        testsCtrl.PrintBreakerTestsPage(e, _printPage++, _testsBreakerFile, _brkName, _serialNumberTU, _serialNumberLD, FrmRev?.ToString(), _frmRevLD);
      }
      catch (Exception ex)
      {
        ShowError(ex, null);
      }
    }

    private void PrintTripUnitTestsPage(PrintPageEventArgs e)
    {
      try
      {
        _logWriter.log(string.Format("Print Trip Unit Tests Page {0}", _printPage));
        testsTripUnitCtrl.PrintTripUnitTestsPage(e, _printPage++, _testsTripUnitFile, _brkName, _serialNumberTU, _serialNumberLD, FrmRev?.ToString(), _frmRevLD);
      }
      catch (Exception ex)
      {
        ShowError(ex, null);
      }
    }

    /// <summary>
    /// Returns true only when the dialog is confirmed and the code matches; cancelling returns
    /// false with no error.
    /// </summary>
    private bool CheckPIN()
    {
      using (FormTextBox form = new FormTextBox("Enter Trip Unit Security Code", "", true))
      {
        if (form.ShowDialog() == DialogResult.OK)
        {
          string pin = form.GetText();
          // When ConnectionPoint is 2 the code is checked against the load-device serial number,
          // otherwise against the trip-unit one.
          string serNum = (ConnectionPoint == 2) ? _serialNumberLD : _serialNumberTU;
          // Compares the last four characters of the serial number with the start of the entry,
          // ignoring case. For example, serial AB12CD34 accepts cd34. A serial shorter than four
          // characters is compared from index 0.
          if (string.Compare(serNum, Math.Max(0, serNum.Length - 4), pin, 0, 4, StringComparison.OrdinalIgnoreCase) != 0)
          {
            ShowError("Wrong Security Code! Try again.", null);
            return false;
          }
        }
        else
        {
          return false;
        }
      }
      return true;
    }

    private void SetDiagnostics(ushort level)
    {
      Properties.Settings.Default["LogLevel"] = level;
      Properties.Settings.Default.Save();
    }

    private void SetTiming(ushort period, decimal timeout, ushort retries)
    {
      Properties.Settings.Default["ScanPeriod"] = period;
      Properties.Settings.Default["ResponseTimeout"] = timeout;
      Properties.Settings.Default["RetriesPerRequest"] = retries;
      Properties.Settings.Default.Save();
      // The timers are restarted so the new scan period, timeout and retries take effect after
      // they are saved.
      _presenter.StartTimers();
    }

    /// <summary>
    /// Toggles Visible, not Enabled, and only on direct children whose type is exactly GroupBox.
    /// Subclasses and nested group boxes are left alone.
    /// </summary>
    private void EnableControls(Control control, bool enable)
    {
      foreach (Control grp in control.Controls)
      {
        if (grp.GetType() == typeof(GroupBox))
        {
          grp.Visible = enable;
        }
      }
    }

    public void EnableSettingsGrps(bool enable)
    {
      settingsIntf.EnableSettingsGrps(enable, UnitType, FrmRev);
    }

    public void CheckLicense()
    {
      if (!_licensed)
      {
        string msg = "InfoPro is not licensed for this computer!";
        MessageBox.Show(this, msg, "InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Error);
        // Closing happens after the modal message, so the user sees it before the form goes away.
        this.Close();
      }
    }

    private Bitmap GetScreen()
    {
      // Captures only the current tab page; the caller owns the returned bitmap.
      return DrawToBitmap(tabControl.SelectedTab);
    }

    // Mono's DrawToBitmap paints a control without its children, so each visible child is drawn
    // into its own bitmap and laid over its parent, the last in the collection first as it lies
    // lowest.
    private static Bitmap DrawToBitmap(Control control)
    {
      Bitmap bitmap = new Bitmap(control.Width, control.Height);
      control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
      using (Graphics g = Graphics.FromImage(bitmap))
      {
        for (int i = control.Controls.Count - 1; i >= 0; i--)
        {
          Control child = control.Controls[i];
          if (child.Visible && child.Width > 0 && child.Height > 0)
          {
            // The recursion also covers grandchildren; each child bitmap is disposed once drawn
            // over its Bounds.
            using (Bitmap image = DrawToBitmap(child))
              g.DrawImage(image, child.Bounds);
          }
        }
      }
      return bitmap;
    }

    private string MakeTimeStampedName(string prefix, string extension)
    {
      // Files go in a fixed folder under the user's local application data, so upgrade saves end
      // up in one place.
      string folderName = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "TalteTix", "InfoPro");
      // CreateDirectory does nothing when the folder already exists, so calling this each time is
      // harmless.
      Directory.CreateDirectory(folderName);
      return Path.Combine(folderName, prefix + DateTime.Now.ToString("yyyyMMddHHmmss") + extension);
    }

    /// <summary>
    /// Returns the largest font size, in 0.01-point steps, at which a copy of this form still fits
    /// the working area. For example, starting at 8.25, if 8.26 fits and 8.27 overflows, the loop
    /// stops at 8.27 and 8.26 is returned.
    /// </summary>
    private float FindFont()
    {
      // With font auto-scaling from a 6×13 baseline, each font change resizes the temporary form,
      // which is what the loop measures.
      Form tempForm = new Form()
      {
        AutoScaleMode = AutoScaleMode.Font,
        AutoScaleDimensions = new SizeF(6F, 13F),
        AutoSizeMode = AutoSizeMode.GrowAndShrink,
        Size = this.Size,
        Font = this.Font
      };
      tempForm.PerformLayout();
      while (tempForm.Width <= SystemInformation.WorkingArea.Width && tempForm.Height <= SystemInformation.WorkingArea.Height)
      {
        tempForm.Font = new Font(this.Font.FontFamily, tempForm.Font.Size + 0.01F, this.Font.Style);
        tempForm.PerformLayout();
      }
      // If the form already overflows at its starting font, the loop never runs and the result is
      // 0.01 below the current size.
      return tempForm.Font.Size - 0.01F;
    }
  }
}
