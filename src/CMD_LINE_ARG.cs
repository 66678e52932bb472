namespace ELVOVIO
{
    /// <summary>
    /// Index into Environment.GetCommandLineArgs() when the program is started by a host
    /// (index 0 is the program path). TCP_UART_FLAG is the "server:port" argument.
    /// </summary>
    public enum CMD_LINE_ARG { TCP_UART_FLAG = 1 };
}
