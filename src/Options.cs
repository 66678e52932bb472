using System.Windows.Forms;

namespace ELVOVIO
{
}
