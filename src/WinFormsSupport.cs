using System;
using System.Linq;
using System.Windows.Forms;

namespace ELVOVIO
{
    public static class WinFormsSupport
    {
        /// <summary>
        /// Runs the action on the control's thread without waiting for it.
        /// </summary>
        public static void BeginInvokeIfRequired<T>(this T c, Action<T> a) where T : Control
        {
            if (c.InvokeRequired)
                c.BeginInvoke(a, c);
            else
                a(c);
        }

        /// <summary>
        /// Runs the action on the control's thread and returns only when it has finished, so the
        /// caller can read what the action set.
        /// </summary>
        public static void InvokeIfRequired<T>(this T c, Action<T> a) where T : Control
        {
            if (c.InvokeRequired)
                c.Invoke(a, c);
            else
                a(c);
        }

        /// <summary>
        /// Returns the open form of the given type, or null.
        /// </summary>
        public static Form IsFormAlreadyOpen(Type formType)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == formType);
        }

        /// <summary>
        /// Hides a group box by taking it out of its parent and shows it by putting it back. Its
        /// own Visible state is left to the callers that set it by firmware revision.
        /// </summary>
        public static void ShowGroupBox(GroupBox grp, bool show)
        {
            if (!show && grp.Parent != null)
            {
                grp.Tag = grp.Parent;
                grp.Parent.Controls.Remove(grp);
            }
            else if (show && grp.Parent == null && grp.Tag is Control parent)
            {
                parent.Controls.Add(grp);
                grp.Tag = null;
            }
        }
    }
}
