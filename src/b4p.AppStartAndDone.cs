/*
 * Startup and shutdown handlers for the form named "main". At startup, five text-input controls
 * (aInput to eInput) are each wrapped in a Door.Object, and each wrapper gets a Door.Event for
 * TextChanged. A Hardware object and a FormLib for the Calc form are also created. Every created
 * object is stored by name in htControls and mapped back to that name in
 * CEnhancedObject.htShemotAzamim. All of the events go to the single handler
 * CEnhancedObject.MetapelEruim, which can tell them apart through that reverse map. The done-menu
 * handler closes the main form if there is one and otherwise ends the program.
 */
using System.Runtime.InteropServices;
using System.Collections;
using System;
using System.Collections.Generic;
using Telnorel.EnhancedControls;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using FormLib;
namespace Telnorel {
public partial class b4p{

        /// <summary>
        /// Builds and registers the runtime objects, lays out and shows the Calc form, and creates
        /// an empty list under the langFiles key. It returns an empty string on success and also
        /// after any exception.
        /// </summary>
        private string __main_app_start() {
            try {
                        // If a previous run left an object under this name, its entry in the
                        // reverse map is removed first. Without this, re-running startup would
                        // leave the old object in htShemotAzamim after htControls had moved on to
                        // the new one. The same pattern repeats for every registered object below.
                        if (htControls["__main_ainputobj"] != null) {
                            CEnhancedObject.htShemotAzamim.Remove(htControls["__main_ainputobj"]);
                        }
                        __main_ainputobj =  new Door.Object(false);
                        htControls["__main_ainputobj"] = __main_ainputobj;
                        CEnhancedObject.htShemotAzamim[__main_ainputobj] =  "__main_ainputobj";
                        // The wrapper must be bound to its control before the next step, because
                        // the TextChanged event below is built from __main_ainputobj.Value.
                        __main_ainputobj.FromControl((Control)CEnhancedObject.GetControlStringOrRef("main","aInput"));
                        if (htControls["__main_ainputchanged"] != null) {
                            CEnhancedObject.htShemotAzamim.Remove(htControls["__main_ainputchanged"]);
                        }
                        // The event is created from the wrapped control, so it watches the same
                        // aInput that was just looked up.
                        __main_ainputchanged =  new Door.Event(__main_ainputobj.Value, "TextChanged");
                        htControls["__main_ainputchanged"] = __main_ainputchanged;
                        CEnhancedObject.htShemotAzamim[__main_ainputchanged] =  "__main_ainputchanged";
                        // Each TextChanged event is routed to the shared handler. That handler
                        // finds out which event fired from the name stored just above.
                        __main_ainputchanged.NewEvent += new EventHandler(CEnhancedObject.MetapelEruim);
                        if (htControls["__main_binputobj"] != null) {
                            CEnhancedObject.htShemotAzamim.Remove(htControls["__main_binputobj"]);
                        }
                        __main_binputobj =  new Door.Object(false);
                        htControls["__main_binputobj"] = __main_binputobj;
                        CEnhancedObject.htShemotAzamim[__main_binputobj] =  "__main_binputobj";
                        __main_binputobj.FromControl((Control)CEnhancedObject.GetControlStringOrRef("main","bInput"));
                        if (htControls["__main_binputchanged"] != null) {
                            CEnhancedObject.htShemotAzamim.Remove(htControls["__main_binputchanged"]);
                        }
                        __main_binputchanged =  new Door.Event(__main_binputobj.Value, "TextChanged");
                        htControls["__main_binputchanged"] = __main_binputchanged;
                        CEnhancedObject.htShemotAzamim[__main_binputchanged] =  "__main_binputchanged";
                        __main_binputchanged.NewEvent += new EventHandler(CEnhancedObject.MetapelEruim);
                        if (htControls["__main_cinputobj"] != null) {
                            CEnhancedObject.htShemotAzamim.Remove(htControls["__main_cinputobj"]);
                        }
                        __main_cinputobj =  new Door.Object(false);
                        htControls["__main_cinputobj"] = __main_cinputobj;
                        CEnhancedObject.htShemotAzamim[__main_cinputobj] =  "__main_cinputobj";
                        __main_cinputobj.FromControl((Control)CEnhancedObject.GetControlStringOrRef("main","cInput"));
                        if (htControls["__main_cinputchanged"] != null) {
                            CEnhancedObject.htShemotAzamim.Remove(htControls["__main_cinputchanged"]);
                        }
                        __main_cinputchanged =  new Door.Event(__main_cinputobj.Value, "TextChanged");
                        htControls["__main_cinputchanged"] = __main_cinputchanged;
                        CEnhancedObject.htShemotAzamim[__main_cinputchanged] =  "__main_cinputchanged";
                        __main_cinputchanged.NewEvent += new EventHandler(CEnhancedObject.MetapelEruim);
                        if (htControls["__main_dinputobj"] != null) {
                            CEnhancedObject.htShemotAzamim.Remove(htControls["__main_dinputobj"]);
                        }
                        __main_dinputobj =  new Door.Object(false);
                        htControls["__main_dinputobj"] = __main_dinputobj;
                        CEnhancedObject.htShemotAzamim[__main_dinputobj] =  "__main_dinputobj";
                        __main_dinputobj.FromControl((Control)CEnhancedObject.GetControlStringOrRef("main","dInput"));
                        if (htControls["__main_dinputchanged"] != null) {
                            CEnhancedObject.htShemotAzamim.Remove(htControls["__main_dinputchanged"]);
                        }
                        __main_dinputchanged =  new Door.Event(__main_dinputobj.Value, "TextChanged");
                        htControls["__main_dinputchanged"] = __main_dinputchanged;
                        CEnhancedObject.htShemotAzamim[__main_dinputchanged] =  "__main_dinputchanged";
                        __main_dinputchanged.NewEvent += new EventHandler(CEnhancedObject.MetapelEruim);
                        if (htControls["__main_einputobj"] != null) {
                            CEnhancedObject.htShemotAzamim.Remove(htControls["__main_einputobj"]);
                        }
                        __main_einputobj =  new Door.Object(false);
                        htControls["__main_einputobj"] = __main_einputobj;
                        CEnhancedObject.htShemotAzamim[__main_einputobj] =  "__main_einputobj";
                        __main_einputobj.FromControl((Control)CEnhancedObject.GetControlStringOrRef("main","eInput"));
                        if (htControls["__main_einputchanged"] != null) {
                            CEnhancedObject.htShemotAzamim.Remove(htControls["__main_einputchanged"]);
                        }
                        __main_einputchanged =  new Door.Event(__main_einputobj.Value, "TextChanged");
                        htControls["__main_einputchanged"] = __main_einputchanged;
                        CEnhancedObject.htShemotAzamim[__main_einputchanged] =  "__main_einputchanged";
                        __main_einputchanged.NewEvent += new EventHandler(CEnhancedObject.MetapelEruim);
                        if (htControls["__main_hwclip"] != null) {
                            CEnhancedObject.htShemotAzamim.Remove(htControls["__main_hwclip"]);
                        }
                        // Unlike the input wrappers, this object is not bound to a control and has
                        // no event attached.
                        __main_hwclip =  new Hardware();
                        htControls["__main_hwclip"] = __main_hwclip;
                        CEnhancedObject.htShemotAzamim[__main_hwclip] =  "__main_hwclip";
                __main_populate_images();
                __main_iniread();
                // Places the image 10 scaled units in from the right screen edge. For example,
                // with a width of 480 and fixX 2: 480/2 = 240, 240 - 10 = 230, and 230 * 2 = 460.
                __main_rightedgeimage.Left = (int)((Screen.PrimaryScreen.Bounds.Width/fixX - 10) * fixX);
                __main_calc.show();
                // Focus moves to the first input once the form has been shown.
                __main_ainput.Focus();
                        if (htControls["__main_flb"] != null) {
                            CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flb"]);
                        }
                        // The FormLib is created only after the Calc form is shown and focused.
                        // Its Resize subscription is therefore not in place during those earlier
                        // calls.
                        __main_flb = new FormLib.FormLib((Form)CEnhancedObject.GetControlStringOrRef("main","Calc"), this);
                        htControls["__main_flb"] = __main_flb;
                        CEnhancedObject.htShemotAzamim[__main_flb] =  "__main_flb";
                        // Resize goes to the same shared handler as the TextChanged events and is
                        // identified as "__main_flb".
                        __main_flb.Resize += new EventHandler(CEnhancedObject.MetapelEruim);
                ArrayList __main_motherList = new ArrayList();   
                // The key is built from the adjusted name of the runtime control langFiles on
                // "main", with "_" in front and lower-cased using cul.
                string langFilesKey = "_" + Other.FixRuntimeControlName("langFiles","main").ToLower(cul);
                // Removing the key first lets Add succeed even when an earlier startup already
                // stored a list under it. Each run therefore begins with a fresh, empty list.
                htControls.Remove(langFilesKey);
                htControls.Add(langFilesKey,__main_motherList);
                return "";
        }
            catch (Exception ex)
            {
            	// Any failure stops the remaining setup steps, and the error is reported along
            	// with this method's name. The caller gets the same empty string as on success.
            	ShowError( ex, "__main_app_start");
                return "";
            }
        }

        private string __main_donemenu_click() {
            try {
                // When a main form exists, closing it is how the app exits. CloseProgram is used
                // only when no main form has been set.
                if (mainForm != null) {
                    mainForm.Close();
                } else {
                    CloseProgram();
                }
                return "";
            }
            catch (Exception ex)
            {
            	ShowError( ex, "__main_donemenu_click");
                return "";
            }
        }
}
}
