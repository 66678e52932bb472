using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// The last status, alarms, readings and power demand shown by a view.
    /// </summary>
    public class Dynamics
    {
        public StatusTU StatTU = new StatusTU();
        public RelayAlarms RelAlarms = new RelayAlarms();
        public Measurements Measures = new Measurements();
        public PowerDemand PwrDemand;

        /// <summary>
        /// clearStatus is the status taken before any is received (StatusAlarm.ClearTypes).
        /// </summary>
        public Dynamics(uint clearStatus)
        {
            StatTU.Status = clearStatus;
        }
    }

    /// <summary>
    /// Periodic readings reply of release 1 (RSP_DYNAM).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Dynamics1
    {
        public StatusTU1 StatTU = new StatusTU1();
        public RelAlarms1 RelAlarms = new RelAlarms1();
        public Measures1 Measures = new Measures1();
    }

    /// <summary>
    /// Periodic readings reply of release 1.8 (RSP2_DYNAM).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Dynamics2
    {
        public StatusTU2 StatTU = new StatusTU2();
        public RelAlarms1 RelAlarms = new RelAlarms1();
        public Measures1 Measures = new Measures1();
    }

    /// <summary>
    /// Periodic readings reply with line-to-line voltages (RSP3_DYNAM).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Dynamics3
    {
        public StatusTU2 StatTU = new StatusTU2();
        public RelAlarms1 RelAlarms = new RelAlarms1();
        public Measures3 Measures = new Measures3();
    }

    /// <summary>
    /// Periodic readings reply of release 4 (RSP4_DYNAM), with power demand and the breaker
    /// operations count.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Dynamics4
    {
        public StatusTU2 StatTU = new StatusTU2();
        public RelAlarms1 RelAlarms = new RelAlarms1();
        public Measures4 Measures = new Measures4();
        public PowerDemand PowerDemand = new PowerDemand();
        public uint BrkCycleCount;
    }
}
