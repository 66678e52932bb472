using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// Members take implicit values in declaration order, so new entries go at the end to keep
    /// existing values stable.
    /// </summary>
    public enum COMMAND_TYPE { CMD_TYPE_SEND_MSG, CMD_TYPE_READ_MSG, CMD_TYPE_SMP_REQ, CMD_TYPE_SETTINGS, CMD_TYPE_MODBUS_TEST,
                        CMD_TYPE_SET_BAUD_RATE, CMD_TYPE_ERROR, CMD_TYPE_ERR_INT,
                        CMD_TYPE_MSG_BOX, CMD_TYPE_SET_PORT_ASYNC, CMD_TYPE_SAVE_SETTS_TH, CMD_TYPE_TRIP_CLOSE_BRK };

}
