// A plain stand-in for AutoCAD's ribbon, written from adxMenu.cs's calls. It holds what is put on
// it and draws nothing. Values that only WPF would use (images, orientation) are held as object,
// so that these classes load under Mono, where the WPF assemblies are absent.
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Autodesk.AutoCAD.Ribbon
{
    public class RibbonPaletteSet
    {
        public Autodesk.Windows.RibbonControl RibbonControl { get; } = new Autodesk.Windows.RibbonControl();
    }

    public static class RibbonServices
    {
        public static RibbonPaletteSet RibbonPaletteSet { get; } = new RibbonPaletteSet();
    }
}

namespace Autodesk.Windows
{
    public class ApplicationMenu
    {
        public event EventHandler<EventArgs> Opening;

        /// <summary>The host's part: the user opens the application menu.</summary>
        public void RaiseOpening()
        {
            Opening?.Invoke(this, EventArgs.Empty);
        }
    }

    public static class ComponentManager
    {
        public static ApplicationMenu ApplicationMenu { get; } = new ApplicationMenu();
    }

    public class RibbonControl
    {
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
    }

    public class RibbonTab
    {
        public string Title { get; set; }
        public string Id { get; set; }
        public bool IsActive { get; set; }
        public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();
    }

    public class RibbonPanel
    {
        public RibbonPanelSource Source { get; set; }
    }

    public class RibbonPanelSource
    {
        public string Title { get; set; }
        public List<RibbonItem> Items { get; } = new List<RibbonItem>();
    }

    public enum RibbonItemSize
    {
        Large
    }

    public class RibbonItem
    {
    }

    public class RibbonRowPanel : RibbonItem
    {
    }

    public class RibbonRowBreak : RibbonItem
    {
    }

    public class RibbonTextBox : RibbonItem
    {
        public string TextValue { get; set; }
    }

    public class RibbonButton : RibbonItem
    {
        public string Text { get; set; }
        public bool ShowText { get; set; }
        public bool ShowImage { get; set; }
        public object LargeImage { get; set; }
        public object Orientation { get; set; }
        public RibbonItemSize Size { get; set; }
        public object CommandParameter { get; set; }
        public ICommand CommandHandler { get; set; }
        public object ToolTip { get; set; }
    }

    public class RibbonToolTip
    {
        public string Command { get; set; }
        public string Title { get; set; }
        public object Content { get; set; }
    }
}
