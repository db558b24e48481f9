using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PSD.Tests
{
    /// <summary>Finding and driving the controls of open windows, as a user would.</summary>
    static class Ui
    {
        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => All(x).Prepend(x));

        // Fills the file name into the save dialog titled so, once it opens, and presses Save;
        // isNameBox picks the file name box by the default name the program put there.
        public static void SaveAs(string title, string path, Func<string, bool> isNameBox)
        {
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == title);
                if (dlg == null) return;
                t.Stop();
                var all = All(dlg).ToList();
                all.OfType<ComboBox>().First(c => isNameBox(c.Text)).Text = path;
                all.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            t.Start();
        }
    }
}
