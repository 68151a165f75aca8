/*
 * Tests the ribbon command handler and the plug-in's unload through shared application state. Each
 * test drives a handler, or the Idle and menu events, then checks what the active drawing queued,
 * which message box was shown, or the ribbon's tabs.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.Windows;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace DorviRix.Tests
{
    public class AdxMenuTests
    {
        readonly Document drawing = Application.DocumentManager.MdiActiveDocument;

        public AdxMenuTests()
        {
            // xUnit makes a new instance for each test, but the drawing is static, so its queue is
            // emptied here or one test's commands would show up in the next.
            drawing.CommandLine.Clear();
        }

        // Runs the handler on the parameter while a timer closes any message box that opens, and
        // returns the text of that box, or null when none opened.
        static string ExecuteClosingMessageBox(object parameter)
        {
            string shown = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Stopping on the first box found keeps later ticks from reading a form
                        // already closed.
                        timer.Stop();
                        // Mono draws the message box's text itself and keeps it in this field.
                        shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        box.Close();
                    }
                };
                // The timer starts before Execute because a message box blocks inside that call;
                // its modal loop still pumps messages, so the tick fires while the box is open.
                timer.Start();
                new adxMenu.AdskCommandHandler().Execute(parameter);
            }
            return shown;
        }

        [Fact]
        public void ClickingAButtonQueuesItsCommandOnTheActiveDrawing()
        {
            var button = new RibbonButton { CommandParameter = "URINCommand ", CommandHandler = new adxMenu.AdskCommandHandler() };

            button.CommandHandler.Execute(button);

            // The parameter is queued exactly as given, trailing space included.
            Assert.Equal(new[] { "URINCommand " }, drawing.CommandLine);
        }

        [Fact]
        public void ATextBoxShowsItsTextInAMessageBoxAndSendsNothing()
        {
            var textBox = new RibbonTextBox { TextValue = "Job folder c:\\jobs\\A12" };

            Assert.Equal("Job folder c:\\jobs\\A12", ExecuteClosingMessageBox(textBox));
            Assert.Empty(drawing.CommandLine);
        }

        [Fact]
        public void AnyOtherParameterSendsNothingAndShowsNothing()
        {
            Assert.Null(ExecuteClosingMessageBox(new RibbonRowPanel()));
            Assert.Empty(drawing.CommandLine);
        }

        [Fact]
        public void AfterTerminateIdleAndTheMenuReachNoHandler()
        {
            var tabs = RibbonServices.RibbonPaletteSet.RibbonControl.Tabs;
            var plugin = new adxMenu();
            plugin.Initialize();
            plugin.Terminate();

            Application.RaiseIdle();
            ComponentManager.ApplicationMenu.RaiseOpening();

            // Tabs stays empty only if Terminate left no handler that builds a tab on the later
            // Idle or menu opening.
            Assert.Empty(tabs);
        }
    }
}
