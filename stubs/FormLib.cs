// Stand-in for the FormLib library: raises its own Resize when the form it wraps is resized.
// Only the members that the program calls.
using System;
using System.Windows.Forms;

namespace FormLib {
public class FormLib {
    public event EventHandler Resize;

    public FormLib(Form form, object program) {
        form.Resize += new EventHandler(FormResize);
    }

    private void FormResize(object sender, EventArgs e) {
        if (Resize != null) {
            Resize(this, e);
        }
    }
}
}
