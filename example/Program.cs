// Does AutoCAD's part for the plug-in: loads it, lets the application go idle with a drawing open,
// shows the ribbon tab that it built, clicks each button and unloads it.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.Windows;

namespace DorviRix.Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var plugin = new adxMenu();
            plugin.Initialize();
            Application.RaiseIdle();

            RibbonControl ribbon = RibbonServices.RibbonPaletteSet.RibbonControl;
            var buttons = new List<RibbonButton>();
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                Console.WriteLine("Tab: " + tab.Title);
                foreach (RibbonPanel panel in tab.Panels)
                {
                    Console.WriteLine("  Panel: " + panel.Source.Title);
                    foreach (RibbonButton button in panel.Source.Items.OfType<RibbonButton>())
                    {
                        Console.WriteLine("    " + button.Text + " -> \"" + button.CommandParameter + "\"");
                        buttons.Add(button);
                    }
                }
            }

            foreach (RibbonButton button in buttons)
                button.CommandHandler.Execute(button);

            Application.RaiseIdle();
            Console.WriteLine("Tabs after a second Idle: " + ribbon.Tabs.Count);
            plugin.Terminate();
        }
    }
}
