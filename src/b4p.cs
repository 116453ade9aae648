/*
 * Builds a borderless full-screen form with five text inputs, a right-edge picture and a Done
 * menu, and stores each one in the static htControls table under a lower-case "__main_" key. Start
 * creates the instance, reads the screen's scale into fixX, builds the controls and then calls the
 * program's start sub. Main then runs the message loop on mainForm. Events reach the private
 * __main_ subs through CEnhancedObject.MetapelEruim, which invokes them by name on current. Each
 * sub returns an empty string and catches its own exceptions, reporting them with ShowError
 * instead of throwing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Telnorel.EnhancedControls;
namespace Telnorel {
public partial class b4p{

        // Every control and object of the program, under its "__module_name" key in lower case.
        public static Hashtable htControls = new Hashtable();
        /// <summary>
        /// Keys are lowered with the invariant culture, so a name such as "aInput" gives the same
        /// key under any user locale.
        /// </summary>
        public static readonly CultureInfo cul = CultureInfo.InvariantCulture;
        // The program that is running, whose subs the events reach.
        public static b4p current;
        /// <summary>
        /// This order sets both the input's row on the form and its line in calc.ini. These
        /// mixed-case names are written to the file, and the lower-case forms are used as keys.
        /// </summary>
        private static readonly string[] inputNames = {"aInput", "bInput", "cInput", "dInput", "eInput"};
        /// <summary>
        /// The tests read and write this same path, next to the executable.
        /// </summary>
        private static readonly string iniFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "calc.ini");
        // The screen's scale: 1 on a desktop, 2 on a VGA handheld.
        public float fixX;
        /// <summary>
        /// Main runs the message loop only when this is set.
        /// </summary>
        public Form mainForm;

        private Door.Object __main_ainputobj, __main_binputobj, __main_cinputobj, __main_dinputobj, __main_einputobj;
        private Door.Event __main_ainputchanged, __main_binputchanged, __main_cinputchanged, __main_dinputchanged, __main_einputchanged;
        private Hardware __main_hwclip;
        private FormLib.FormLib __main_flb;
        private CEnhancedForm __main_calc;
        private TextBox __main_ainput;
        private PictureBox __main_rightedgeimage;

        [STAThread]
        public static void Main() {
            // Start does all the building, so Main adds only the message loop.
            b4p program = Start();
            if (program.mainForm != null) {
                Application.Run(program.mainForm);
            }
        }

        // Everything before the message loop, so that tests start the program as Main does.
        public static b4p Start() {
            current = new b4p();
            // The screen's device context gives the DPI: 96 gives a fixX of 1, and 192 gives 2.
            using (Graphics screen = Graphics.FromHwnd(IntPtr.Zero)) {
                current.fixX = screen.DpiX / 96;
            }
            // BuildCalc must run first because the later subs read the fields and table entries
            // that it fills.
            current.BuildCalc();
            current.__main_app_start();
            return current;
        }

        private void BuildCalc() {
            __main_calc = new CEnhancedForm();
            __main_calc.Text = "Calc";
            // A manual start position keeps the bounds below, so the form covers the primary
            // screen exactly.
            __main_calc.StartPosition = FormStartPosition.Manual;
            __main_calc.FormBorderStyle = FormBorderStyle.None;
            __main_calc.Bounds = Screen.PrimaryScreen.Bounds;
            htControls["__main_calc"] = __main_calc;
            for (int i = 0; i < inputNames.Length; i++) {
                TextBox input = new TextBox();
                // Each input is scaled and placed 25 units below the previous one. For example,
                // with i = 2 and fixX = 2 the bounds are (10, 110, 200, 40).
                input.Bounds = new Rectangle((int)(5 * fixX), (int)((5 + 25 * i) * fixX), (int)(100 * fixX), (int)(20 * fixX));
                __main_calc.Controls.Add(input);
                htControls["__main_" + inputNames[i].ToLower(cul)] = input;
            }
            __main_ainput = (TextBox)htControls["__main_ainput"];
            __main_rightedgeimage = new PictureBox();
            // The picture is 10 scaled units wide and as tall as the form's client area when it is
            // built.
            __main_rightedgeimage.Size = new Size((int)(10 * fixX), __main_calc.ClientSize.Height);
            __main_calc.Controls.Add(__main_rightedgeimage);
            htControls["__main_rightedgeimage"] = __main_rightedgeimage;
            // The tables are static, so a second Start would otherwise leave the old menu item in
            // the name table as a stale key.
            if (htControls["__main_donemenu"] != null) {
                CEnhancedObject.htShemotAzamim.Remove(htControls["__main_donemenu"]);
            }
            MenuItem doneMenu = new MenuItem("Done");
            htControls["__main_donemenu"] = doneMenu;
            // MetapelEruim needs this name to build the sub name, such as __main_donemenu_click,
            // for the item's Click.
            CEnhancedObject.htShemotAzamim[doneMenu] = "__main_donemenu";
            doneMenu.Click += new EventHandler(CEnhancedObject.MetapelEruim);
            __main_calc.Menu = new MainMenu(new MenuItem[] {doneMenu});
        }

        private void CloseProgram() {
            Application.Exit();
        }

        /// <summary>
        /// The message names the failing sub, because every sub's catch reports through this
        /// method.
        /// </summary>
        private void ShowError(Exception ex, string sub) {
            MessageBox.Show("Error in sub " + sub + ": " + ex.Message, "Calc");
        }

        /// <summary>
        /// If rightedge.png is missing or unreadable, the error is shown and the picture stays
        /// empty.
        /// </summary>
        private string __main_populate_images() {
            try {
                __main_rightedgeimage.Image = Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rightedge.png"));
                return "";
            }
            catch (Exception ex)
            {
                ShowError( ex, "__main_populate_images");
                return "";
            }
        }

        private string __main_iniread() {
            try {
                // The whole file is read first: setting a value saves the settings.
                foreach (string line in File.ReadAllLines(iniFile)) {
                    // The line is split only at the first '=', so "aInput=1=2" gives the text
                    // "1=2". A line with no '=' makes pair[1] throw, which shows the error and
                    // skips the rest of the file.
                    string[] pair = line.Split(new char[] {'='}, 2);
                    ((Control)CEnhancedObject.GetControlStringOrRef("main", pair[0])).Text = pair[1];
                }
                return "";
            }
            catch (Exception ex)
            {
                ShowError( ex, "__main_iniread");
                return "";
            }
        }

        /// <summary>
        /// All five inputs are rewritten in inputNames order, one "aInput=text" line each. The
        /// method does not catch its own exceptions, so its callers do.
        /// </summary>
        private void WriteIni() {
            string[] lines = new string[inputNames.Length];
            for (int i = 0; i < inputNames.Length; i++) {
                lines[i] = inputNames[i] + "=" + ((Control)CEnhancedObject.GetControlStringOrRef("main", inputNames[i])).Text;
            }
            File.WriteAllLines(iniFile, lines);
        }

        /// <summary>
        /// The sub name is the Door.Event field's name plus its NewEvent event, which is the form
        /// MetapelEruim builds. The four subs that follow differ only in name.
        /// </summary>
        private string __main_ainputchanged_newevent() {
            try {
                WriteIni();
                return "";
            }
            catch (Exception ex)
            {
                ShowError( ex, "__main_ainputchanged_newevent");
                return "";
            }
        }

        private string __main_binputchanged_newevent() {
            try {
                WriteIni();
                return "";
            }
            catch (Exception ex)
            {
                ShowError( ex, "__main_binputchanged_newevent");
                return "";
            }
        }

        private string __main_cinputchanged_newevent() {
            try {
                WriteIni();
                return "";
            }
            catch (Exception ex)
            {
                ShowError( ex, "__main_cinputchanged_newevent");
                return "";
            }
        }

        private string __main_dinputchanged_newevent() {
            try {
                WriteIni();
                return "";
            }
            catch (Exception ex)
            {
                ShowError( ex, "__main_dinputchanged_newevent");
                return "";
            }
        }

        private string __main_einputchanged_newevent() {
            try {
                WriteIni();
                return "";
            }
            catch (Exception ex)
            {
                ShowError( ex, "__main_einputchanged_newevent");
                return "";
            }
        }

        private string __main_flb_resize() {
            try {
                // As App_Start places it, with the form's width in place of the screen's.
                __main_rightedgeimage.Left = (int)((__main_calc.Width/fixX - 10) * fixX);
                return "";
            }
            catch (Exception ex)
            {
                ShowError( ex, "__main_flb_resize");
                return "";
            }
        }
}
}
