using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ELVOVIO.Tests
{
    /// <summary>
    /// One FormMain for all UI tests, built and shown as Program does: it looks for a trip unit,
    /// finds none and goes offline.
    /// </summary>
    public class AppFixture : IDisposable
    {
        public FormMain Form { get; }

        public AppFixture()
        {
            Ui.ForgetFormMain();
            Form = new FormMain();
            Form.Show();
            Ui.PumpUntil(() => Ui.Field<Form>(Form, "_frmNoTripUnit")?.Visible == true, 30);
        }

        public void Dispose()
        {
            Form.Dispose();
            Ui.ForgetFormMain();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture> { }

    public static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// A program holds one FormMain for its life; a new one must not find the last one's
        /// presenter or error handler in the statics.
        /// </summary>
        public static void ForgetFormMain()
        {
            typeof(FormMain).GetField("_presenter", Any).SetValue(null, null);
            typeof(Ranges).GetField("Command", Any).SetValue(null, null);
        }

        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);

        /// <summary>Runs the message loop until the condition holds; false after the timeout.</summary>
        public static bool PumpUntil(Func<bool> done, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>Picks a unit in the Device menu's trip unit box, as a user does offline.</summary>
        public static void ChooseUnit(FormMain form, string name)
        {
            Field<ToolStripComboBox>(form, "tripUnitToolStripComboBox").SelectedItem = name;
            PumpUntil(() => false, 0.2);
        }

        /// <summary>
        /// Prints through File > Print. No printer exists here and Mono's preview controller needs one
        /// (PageSettings.PaperSize throws), so the print dialog is cancelled and the pages are drawn
        /// by raising the document's own BeginPrint and PrintPage events on letter-size bitmaps, as
        /// PrintDocument.Print does.
        /// </summary>
        public static List<Bitmap> Print(FormMain form, List<string> msgs, ToolStripItem menu = null)
        {
            var doc = Field<PrintDocument>(form, "printDocument1");
            menu = menu ?? Field<ToolStripMenuItem>(form, "printToolStripMenuItem");
            Assert.True(menu.Enabled, menu.Text + " is disabled");
            doc.DocumentName = null;
            msgs.AddRange(Dialogs.Answer(() => menu.PerformClick(), cancel: true));
            Assert.NotNull(doc.DocumentName);
            const BindingFlags inst = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(PrintDocument).GetMethod("OnBeginPrint", inst).Invoke(doc, new object[] { new PrintEventArgs() });
            var pages = new List<Bitmap>();
            bool more;
            do
            {
                var size = Field<bool>(doc.DefaultPageSettings, "landscape") ? new Size(1100, 850) : new Size(850, 1100);
                var page = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    var e = new PrintPageEventArgs(g, new Rectangle(100, 100, size.Width - 200, size.Height - 200), new Rectangle(Point.Empty, size), doc.DefaultPageSettings);
                    typeof(PrintDocument).GetMethod("OnPrintPage", inst).Invoke(doc, new object[] { e });
                    more = e.HasMorePages;
                }
                pages.Add(page);
            } while (more && pages.Count < 20);
            Application.DoEvents();
            if (Environment.GetEnvironmentVariable("FILES_PAGES") is string dir)
                for (int i = 0; i < pages.Count; i++) pages[i].Save(Path.Combine(dir, doc.DocumentName.Replace('/', '-') + i + ".png"));
            return pages;
        }

        public static string[] TabTitles(FormMain form) =>
            Field<TabControl>(form, "tabControl").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
    }
}
