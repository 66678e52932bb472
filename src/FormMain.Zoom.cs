/*
 * Stores a static zoom value for the main form, starting at 1.
 */
using System.Windows.Forms;

namespace ELVOVIO
{
    public partial class FormMain : Form
    {
        private static float _zoom = 1f;
    }
}
