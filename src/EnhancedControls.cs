using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
namespace Telnorel.EnhancedControls {
public class CEnhancedObject {
        // Each object the program creates, mapped to its "__module_name" key.
        public static Hashtable htShemotAzamim = new Hashtable();

        public static object GetControlStringOrRef(string module, string name) {
            return b4p.htControls[("__" + module + "_" + name).ToLower(b4p.cul)];
        }

        // The one event dispatcher: calls the running program's sub named after the sender
        // and its event, such as __main_flb_resize. Nothing is called where no such sub exists.
        public static void MetapelEruim(object sender, EventArgs e) {
            string name = (string)htShemotAzamim[sender];
            if (name == null) {
                return;
            }
            foreach (EventInfo info in sender.GetType().GetEvents()) {
                MethodInfo sub = typeof(b4p).GetMethod((name + "_" + info.Name).ToLower(b4p.cul), BindingFlags.Instance | BindingFlags.NonPublic);
                if (sub != null) {
                    sub.Invoke(b4p.current, null);
                    return;
                }
            }
        }
}

public class Other {
        public static string FixRuntimeControlName(string name, string module) {
            return "_" + module + "_" + name;
        }
}

public class CEnhancedForm : Form {
        // The first form shown becomes the program's main form.
        public void show() {
            if (b4p.current.mainForm == null) {
                b4p.current.mainForm = this;
            }
            Show();
        }
}
}
