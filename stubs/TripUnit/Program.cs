// Stand-in for the trip unit (with its local display or network interface) that the program talks
// to. It keeps one unit's state (UnitState) and answers the program's message protocol over the
// program's network route: TCP port 57349 on 127.0.0.1 only. The USB route cannot be stood in for
// here: under Mono on Linux SerialPort does not open a pseudo-terminal.
//
//   mono TripUnit.exe [unit=II|NW|GF] [ia=A] [ib=A] [ic=A] [in=A] [ig=A] [va=V] [vb=V] [vc=V] [pf=0.92] [port=57349] [modbus=PORT] [forcedtrip=1]
//
// Currents and phase-to-neutral voltages set what the readings and the live waveforms show.
using System;
using System.Linq;
using System.Threading;

namespace TripUnit
{
    static class Program
    {
        static int Main(string[] args)
        {
            UnitState state = new UnitState();
            int port = Unit.PORT;
            foreach (string[] kv in args.Select(a => a.Split('=')))
            {
                double v = kv.Length == 2 && double.TryParse(kv[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : double.NaN;
                switch (kv[0].ToLowerInvariant())
                {
                    case "unit":
                        state.UnitType = kv[1] == "NW" ? MODBUS.UNIT_TYPE.ELVOVIO_NW : kv[1] == "GF" ? MODBUS.UNIT_TYPE.ELVOVIO_GF : MODBUS.UNIT_TYPE.ELVOVIO_II;
                        break;
                    case "ia": state.Ia = v; break;
                    case "ib": state.Ib = v; break;
                    case "ic": state.Ic = v; break;
                    case "in": state.In = v; break;
                    case "ig": state.Ig = v; break;
                    case "va": state.Va = v; break;
                    case "vb": state.Vb = v; break;
                    case "vc": state.Vc = v; break;
                    case "pf": state.PF = v; break;
                    case "port": port = (int)v; break;
                    case "forcedtrip": state.DevSettings.ForcedTripEn = (byte)v; break;
                    case "modbus": new ModbusServer(state) { Log = Console.WriteLine }.Start((int)v); break;
                    default:
                        Console.Error.WriteLine("Unknown argument: " + string.Join("=", kv));
                        return 1;
                }
            }
            Unit unit = new Unit(state) { Log = Console.WriteLine };
            unit.Start(port);
            Console.WriteLine("{0} stand-in listening on 127.0.0.1:{1}", state.UnitType, port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
