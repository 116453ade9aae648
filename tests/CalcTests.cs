/*
 * Starts the program with b4p.Start but no message loop, then checks the controls through the
 * static htControls table. The tests share calc.ini with the program: the first test needs the
 * file to exist, and EditIsSavedAndRestored rewrites it. Each test closes the main form it opened.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Telnorel;
using Telnorel.EnhancedControls;
using Xunit;

public class CalcTests {
    private static readonly string iniFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "calc.ini");

    private static Control MainControl(string name) {
        // The table's keys are lower case, so callers must pass lower-case names.
        return (Control)b4p.htControls["__main_" + name];
    }

    [Fact]
    public void StartOpensCalcWithSavedSettings() {
        // The file is read before Start, because restoring the values saves the settings again.
        string[] lines = File.ReadAllLines(iniFile);
        b4p program = b4p.Start();
        try {
            Assert.Equal("Calc", program.mainForm.Text);
            Assert.True(program.mainForm.Visible);
            foreach (string line in lines) {
                // This splits at every '=', so the check compares whole values only when they
                // contain no '='.
                string[] pair = line.Split('=');
                Assert.Equal(pair[1], MainControl(pair[0].ToLower()).Text);
            }
            // The expected position follows __main_flb_resize's formula, using the screen's width
            // as the form's width.
            Assert.Equal((int)((Screen.PrimaryScreen.Bounds.Width / program.fixX - 10) * program.fixX), MainControl("rightedgeimage").Left);
            Assert.True(MainControl("ainput").Focused);
            Assert.IsType<System.Collections.ArrayList>(b4p.htControls["__main_langfiles"]);
        } finally {
            program.mainForm.Close();
        }
    }

    [Fact]
    public void StartingAgainLeavesNoStaleNames() {
        b4p first = b4p.Start();
        int count = CEnhancedObject.htShemotAzamim.Count;
        b4p second = b4p.Start();
        // An equal count shows that BuildCalc removed the previous Done item before adding its
        // own.
        Assert.Equal(count, CEnhancedObject.htShemotAzamim.Count);
        first.mainForm.Close();
        second.mainForm.Close();
    }

    [Fact]
    public void EditIsSavedAndRestored() {
        b4p program = b4p.Start();
        // The ticks make the text unique, so a value left in the file by an earlier run cannot
        // pass the test.
        string text = "edit " + DateTime.Now.Ticks;
        MainControl("binput").Text = text;
        program.mainForm.Close();
        Assert.Contains("bInput=" + text, File.ReadAllLines(iniFile));
        program = b4p.Start();
        Assert.Equal(text, MainControl("binput").Text);
        program.mainForm.Close();
    }

    [Fact]
    public void ResizeKeepsPictureAtRightEdge() {
        b4p program = b4p.Start();
        program.mainForm.Width = (int)(200 * program.fixX);
        // A width of 200 * fixX gives a Left of (200 - 10) * fixX, which is 190 * fixX.
        Assert.Equal((int)(190 * program.fixX), MainControl("rightedgeimage").Left);
        program.mainForm.Close();
    }

    [Fact]
    public void DoneClosesCalc() {
        b4p program = b4p.Start();
        ((MenuItem)b4p.htControls["__main_donemenu"]).PerformClick();
        Assert.True(program.mainForm.IsDisposed);
    }
}
