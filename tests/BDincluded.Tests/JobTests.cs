/*
 * Drives the real Form1 on an X display. The constructor shows the form and pumps the message loop
 * until the page has its txturl input and the window has left the origin. Each test then acts
 * through xdotool or the DOM and polls until the expected state appears. Pump fails an assertion
 * after 30 seconds, so every wait is also a timeout. Field reaches Form1's private controls by
 * reflection, so renaming those fields breaks these tests only at run time.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WebPages;
using Xunit;

namespace BDincluded.Tests
{
    /// <summary>
    /// Each job of the program, run as a user runs it: Form1 shown as Program shows it, the page
    /// in the browser engine stand-in, presses and moves of the real pointer through xdotool, and
    /// lookups against the search engine stand-in (./run.sh test wires them in).
    /// </summary>
    public class JobTests : IDisposable
    {
        readonly Form1 form;
        readonly WebBrowser browser;

        public JobTests()
        {
            // Puts a WinForms context on the test thread, so work posted to the current context
            // runs in the message loop that Pump drains.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            form = new Form1();
            form.Show();
            browser = Field<WebBrowser>("webBrowser1");
            Pump(() => browser.Document != null && browser.Document.GetElementById("txturl") != null);
            // The window manager has placed the window once it is no longer at the origin; it is
            // given a moment to settle before the pointer is used on it.
            Pump(() => form.PointToScreen(Point.Empty) != Point.Empty);
            Wait(500);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        T Field<T>(string name)
        {
            // GetField gives null for an unknown name, and GetValue on that null throws
            // NullReferenceException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                // The limit is checked before every round, so a condition that never holds fails
                // the test after 30 seconds.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static void Wait(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            Pump(() => watch.ElapsedMilliseconds > milliseconds);
        }

        static void Xdotool(string args)
        {
            // Only an exit within 30 seconds is asserted, and xdotool's exit code is not checked.
            Assert.True(Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }).WaitForExit(30000));
        }

        static void Press(Control control, Point at)
        {
            Point p = control.PointToScreen(at);
            // xdotool works in screen coordinates, hence the conversion from the control's client
            // point.
            Xdotool("mousemove " + p.X + " " + p.Y + " click 1");
        }

        /// <summary>
        /// Presses the pointer where the page draws the element with this id.
        /// </summary>
        void PressElement(string id)
        {
            // The browser is scanned in 4-pixel steps, row by row. The first point whose element
            // has the id is pressed 2 pixels further in, inside the same step.
            for (int y = 0; y < browser.Height; y += 4)
            {
                for (int x = 0; x < browser.Width; x += 4)
                {
                    if (browser.Document.GetElementFromPoint(new Point(x, y)).Id == id)
                    {
                        Press(browser, new Point(x + 2, y + 2));
                        return;
                    }
                }
            }
            throw new InvalidOperationException("no element " + id + " on the page");
        }

        string Label()
        {
            // The label is the third cell of the first table, and Results are the cells of the
            // second table.
            return browser.Document.GetElementsByTagName("table")[0].GetElementsByTagName("td")[2].InnerHtml;
        }

        HtmlElementCollection Results()
        {
            return browser.Document.GetElementsByTagName("table")[1].GetElementsByTagName("td");
        }

        void Type(string text)
        {
            browser.Document.GetElementById("txturl").SetAttribute("value", text);
        }

        [Fact]
        public void StartShowsTheQueryPage()
        {
            Assert.Equal("收录查询工具", form.Text);
            Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
            Assert.Equal("请输入网站地址", browser.Document.GetElementById("txturl").GetAttribute("value"));
            Assert.Equal("提&nbsp;&nbsp;交", Label());
            // There are 30 result cells, and the Baidu figure at index 1 is empty before any
            // lookup.
            Assert.Equal(30, Results().Count);
            Assert.Equal("", Results()[1].InnerHtml);
        }

        [Fact]
        public void LookupFillsEveryFigureAndCanBeRepeated()
        {
            Type("ｗｗｗ．ｅｘａｍｐｌｅ．ｃｏｍ");
            PressElement("1");
            Pump(() => Label() == "获取中");
            Pump(() => Label() == "完成");
            Assert.Contains("（www.example.com）", browser.Document.GetElementsByTagName("th")[0].InnerHtml);
            Assert.Equal("<a href=\"http://www.baidu.com/s?wd=www.example.com\" target=\"_blank\">7</a>", Results()[1].InnerHtml);
            Assert.Equal("--", Results()[2].InnerHtml);
            // From index 4 on, each cell whose index is not a multiple of 3 must hold a linked
            // count, so 4, 5, 7 and 8 are checked but 6 and 9 are not.
            for (int i = 4; i < 30; i++)
            {
                if (i % 3 != 0)
                {
                    Assert.Matches("^<a href=\"http://[^\"]+\" target=\"_blank\">[0-9,]+</a>$", Results()[i].InnerHtml);
                }
            }

            Type("http://example.org/path");
            PressElement("1");
            Pump(() => Label() == "完成" && browser.Document.GetElementsByTagName("th")[0].InnerHtml.Contains("（example.org/path）"));
            Assert.Equal("<a href=\"http://www.baidu.com/s?wd=example.org\" target=\"_blank\">4</a>", Results()[1].InnerHtml);
            Assert.DoesNotContain("gd.gif", browser.Document.GetElementsByTagName("table")[1].InnerHtml);

            Type("https://www.example.com");
            PressElement("1");
            Pump(() => Label() == "完成" && browser.Document.GetElementsByTagName("th")[0].InnerHtml.Contains("（www.example.com）"));
            Assert.Equal("<a href=\"http://www.baidu.com/s?wd=www.example.com\" target=\"_blank\">7</a>", Results()[1].InnerHtml);

            // An address that can't be parsed still ends the run: the page is written anew, done.
            Type("www.example .com");
            PressElement("1");
            // A bad address leaves the input reset to its placeholder, which is how the end of
            // that run is recognized.
            Pump(() => Label() == "完成" && browser.Document.GetElementById("txturl").GetAttribute("value") == "请输入网站地址");
        }

        [Fact]
        public void EmptyInputIsRefusedAndOtherClicksDoNothing()
        {
            int warnings = 0;
            // Every 100 ms the timer closes at most one message box titled 系统提示 and counts it.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Text == "系统提示")
                    {
                        warnings++;
                        f.Close();
                        return;
                    }
                }
            };
            closer.Start();
            PressElement("1");
            Pump(() => warnings == 1);
            // Half-width and ideographic spaces alone must count as empty input.
            Type(" 　 ");
            PressElement("1");
            Pump(() => warnings == 2);
            Type("www.example.com");
            PressElement("txturl");
            // Pressing the input itself must raise no warning, and the half-second wait leaves
            // time for one to appear.
            Wait(500);
            closer.Stop();
            Assert.Equal(2, warnings);
            Assert.Equal("提&nbsp;&nbsp;交", Label());
        }

        [Fact]
        public void WindowButtonsChangeOnHoverMinimizeAndClose()
        {
            PictureBox close = Field<PictureBox>("imgX");
            PictureBox minimize = Field<PictureBox>("imgzuixiao");
            // This point is taken before the form closes, as the program's own window is expected
            // at the same place.
            Point closeAt = close.PointToScreen(new Point(close.Width / 2, close.Height / 2));
            Point p = close.PointToScreen(new Point(2, 2));
            Xdotool("mousemove " + p.X + " " + p.Y);
            Pump(() => close.BackgroundImage != null);
            // This is the hover image's corner pixel, and leaving the button must change it.
            Color entered = ((Bitmap)close.BackgroundImage).GetPixel(0, 0);
            Xdotool("mousemove 1 1");
            Pump(() => ((Bitmap)close.BackgroundImage).GetPixel(0, 0) != entered);

            Press(minimize, new Point(4, 4));
            Pump(() => form.WindowState == FormWindowState.Minimized);
            form.Close();

            // The program's own window opens where this one was; it is pressed until it has shown.
            Process program = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BDincluded.exe")) { UseShellExecute = false });
            // The window is pressed up to 30 times, once per second, until the program exits, and
            // its exit code must be 0.
            for (int i = 0; i < 30 && !program.WaitForExit(1000); i++)
            {
                Xdotool("mousemove " + closeAt.X + " " + closeAt.Y + " click 1");
            }
            Assert.True(program.HasExited);
            Assert.Equal(0, program.ExitCode);
        }

        [Fact]
        public void DraggingTheTitleBarMovesTheWindow()
        {
            Point before = form.PointToScreen(Point.Empty);
            Point p = form.PointToScreen(new Point(300, 10));
            // One xdotool process does the whole drag with pauses and is not waited on, so Pump
            // keeps the form's message loop running while the window moves.
            Process drag = Process.Start(new ProcessStartInfo("xdotool", "mousemove " + p.X + " " + p.Y
                + " mousedown 1 sleep 0.5 mousemove_relative 100 50 sleep 0.5 mouseup 1") { UseShellExecute = false });
            Pump(() => drag.HasExited);
            Pump(() => form.PointToScreen(Point.Empty) != before);
            Assert.Equal(new Point(before.X + 100, before.Y + 50), form.PointToScreen(Point.Empty));
        }

        [Fact]
        public void RulesTheLookupRestsOn()
        {
            Assert.True(helpcom.IsNum("1"));
            Assert.False(helpcom.IsNum(""));
            Assert.False(helpcom.IsNum(null));
            Assert.False(helpcom.IsNum("1a"));
            Assert.False(helpcom.IsNum("１"));
            // ｟ is U+FF5F, one past the converted range, so it stays as it is. Meanwhile ！ａ～ map
            // to !a~ and the ideographic space maps to a space.
            Assert.Equal("!a~ ｟", helpcom.ToDBC("！ａ～　｟"));

            WebPages.BDincluded bd = new WebPages.BDincluded { bdhave = "7" };
            // {ydfl} is left unset, so it is expected to vanish.
            SetHtml.WriteIncluded(2, "{label}|{bdhave}|{ydfl}", bd);
            // WriteIncluded writes to html/BDincluded.htm beside the test binary.
            Assert.Equal("完成|7|", File.ReadAllText(WinModel.BDincludeddb));

            Assert.Equal("7", helpweb.GetYMCount("www.example.com"));
            Assert.Equal("0", helpweb.GetYDFlCount("nowhere.example"));
        }
    }
}

