using System;

namespace ELVOVIO
{
    /// <summary>
    /// Arguments of the controls' Command events. Cmd is settable because a handler may hand a
    /// result back to the sender through it (READ_MSG in FormMain.FrmDownload_Command).
    /// </summary>
    public class CmdEventArgs : EventArgs
    {
        public COMMAND_TYPE Type { get; }
        public object Cmd { get; set; }
        /// <summary>
        /// Label of the sender, e.g. "Trends:".
        /// </summary>
        public string Src { get; }

        public CmdEventArgs(COMMAND_TYPE type, object cmd = null, string src = null)
        {
            Type = type;
            Cmd = cmd;
            Src = src;
        }
    }
}
