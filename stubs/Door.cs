// Stand-in for the Door library: wraps a control and hooks one of its events by name.
// Only the members that the program calls.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Door {
public class Object {
    public object Value;

    public Object(bool flag) {
    }

    public void FromControl(Control control) {
        Value = control;
    }
}

public class Event {
    public event EventHandler NewEvent;

    public Event(object target, string eventName) {
        EventInfo info = target.GetType().GetEvent(eventName);
        info.AddEventHandler(target, new EventHandler(Raise));
    }

    private void Raise(object sender, EventArgs e) {
        if (NewEvent != null) {
            NewEvent(this, e);
        }
    }
}
}
