/*
 * Adds a custom tab to the AutoCAD ribbon after this assembly loads as an extension application,
 * and routes its button clicks to command-line commands. Initialize subscribes to the
 * application's Idle event. The first idle event detaches that handler and calls
 * AddApplicationRibbonMenu, which sets the shared icon folder in kdir and then has the five
 * AddPanel methods each append one titled panel of large image buttons to the new tab. Every
 * button carries a command string in CommandParameter and its own AdskCommandHandler, whose
 * Execute sends that string to the active document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace DorviRix
{
    /// <summary>
    /// AutoCAD creates this class, calls Initialize when the assembly is loaded and calls Terminate
    /// at shutdown, per the IExtensionApplication contract. Initialize only wires up event
    /// handlers; all ribbon building happens later, from the Idle handler.
    /// </summary>
    public class adxMenu : Autodesk.AutoCAD.Runtime.IExtensionApplication
    {
        /// <summary>
        /// Root folder for the icon files, including its trailing backslash. It stays null until
        /// AddApplicationRibbonMenu assigns it. Concatenating null keeps only the relative
        /// AlroVioFiles part, and new Uri with UriKind.Absolute rejects that with a
        /// UriFormatException, so every AddPanel method depends on this field being assigned first.
        /// </summary>
        string kdir;
        /// <summary>
        /// Subscribing to Idle instead of building here defers AddApplicationRibbonMenu until
        /// AutoCAD first reports itself idle, which is after Initialize has returned.
        /// </summary>
        public void Initialize()
        {
            // The Opening handler does nothing but remove itself, so this subscription lasts only
            // until the application menu first opens.
            ComponentManager.ApplicationMenu.Opening += new EventHandler<EventArgs>(ApplicationMenu_Opening);
            // One-shot trigger. Application_OnIdle unsubscribes itself before building, so the tab
            // is created once even though Idle fires repeatedly.
            Application.Idle += new EventHandler(Application_OnIdle);
        }

        /// <summary>
        /// A new delegate built from the same instance and method compares equal to the one added
        /// in Initialize, so each -= removes the original subscription. If a handler has already
        /// removed itself, its -= does nothing.
        /// </summary>
        public void Terminate()
        {
            ComponentManager.ApplicationMenu.Opening -= new EventHandler<EventArgs>(ApplicationMenu_Opening);
            Application.Idle -= new EventHandler(Application_OnIdle);
        }
        /// <summary>
        /// Idle fires many times. Unsubscribing before building means later idle events never reach
        /// this method, so one tab is added per load. If AddApplicationRibbonMenu throws, the
        /// handler is already gone and the build is not attempted again.
        /// </summary>
        private void Application_OnIdle(object sender, EventArgs e)
        {
            Application.Idle -= new EventHandler(Application_OnIdle);
            AddApplicationRibbonMenu();
        }

        /// <summary>
        /// Removes itself on the first opening of the application menu and takes no other action,
        /// so later openings run nothing here.
        /// </summary>
        private void ApplicationMenu_Opening(object sender, EventArgs e)
        {
            ComponentManager.ApplicationMenu.Opening -= new EventHandler<EventArgs>(ApplicationMenu_Opening);
        }

        /// <summary>
        /// Reads MdiActiveDocument first. With no document open, that value is null, and the
        /// Database access that follows throws before any tab is added. Nothing checks for an
        /// existing tab with the same Id, so each call appends another tab to the ribbon.
        /// </summary>
        public void AddApplicationRibbonMenu()
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            Editor acEd = acDoc.Editor;


            // get the current ribbon palette set
            RibbonControl ribbonControl = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;

            RibbonTab rTab = new RibbonTab();
            rTab.Title = "Ixdavan CAD Interface";
            rTab.Id = "AlroVioInterface";
            // kdir must be set before the AddPanel calls below, because every icon path is built
            // by plain concatenation onto it. The trailing backslash is what separates it from
            // "AlroVioFiles".
            kdir = "c:\\ixdavan\\";
            // The AddPanel calls below receive this same RibbonTab object and append to its Panels
            // collection, so panels added after the tab is placed on the ribbon still belong to
            // it.
            ribbonControl.Tabs.Add(rTab);
            // Panels are appended in call order, which fixes their order on the tab:
            // Administration, the plot-file panel, Model Space Commands, Utilities, then
            // Configuration.
            AddPanel1(rTab);
            AddPanel2(rTab);
            AddPanel3(rTab);
            AddPanel4(rTab);
            AddPanel5(rTab);

            // Setting IsActive makes this the tab shown after loading, replacing whichever tab was
            // selected before.
            rTab.IsActive = true;
        }

        /// <summary>
        /// Builds the Administration panel with three large buttons. Like every AddPanel method, it
        /// creates a panel source and wraps it in a RibbonPanel. It adds the panel to the tab,
        /// builds each button from an image, a command string and a tooltip, and finally lays the
        /// buttons out into rows.
        /// </summary>
        private void AddPanel1(RibbonTab ribTab)
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            Editor acEd = acDoc.Editor;


            // add a new ribbon panel
            RibbonPanelSource rPanelSrc1 = new RibbonPanelSource();
            // Buttons are later added through rPanel1.Source.Items, which is this same source
            // object, so the title and the items live together on the source.
            rPanelSrc1.Title = "Administration";
            RibbonPanel rPanel1 = new RibbonPanel();
            rPanel1.Source = rPanelSrc1;
            ribTab.Panels.Add(rPanel1);

       
            // With kdir set to c:\ixdavan\, this yields c:\ixdavan\AlroVioFiles\Kselect.png. Uri
            // accepts that absolute Windows path as a file URI.
            string img1 = kdir + "AlroVioFiles\\Kselect.png";

            // create an image
            BitmapImage btnImage1 = new BitmapImage();
            // UriSource must be assigned between BeginInit and EndInit. Changing it after EndInit
            // throws InvalidOperationException.
            btnImage1.BeginInit();
            btnImage1.UriSource = new Uri(img1, UriKind.Absolute);
            btnImage1.EndInit();

            // create a button
            RibbonButton btnCommandLarge1 = new RibbonButton();
            btnCommandLarge1.Text = "Jobs";
            // ShowText and ShowImage are both true, so the button shows its label and its icon
            // together.
            btnCommandLarge1.ShowText = true;
            btnCommandLarge1.ShowImage = true;
            // Only LargeImage is set. No small Image is assigned to this button.
            btnCommandLarge1.LargeImage = btnImage1;
            btnCommandLarge1.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge1.Size = RibbonItemSize.Large;
            // This string is executed verbatim. AdskCommandHandler.Execute casts it to string and
            // sends it to the command line. The trailing space acts as Enter there and ends the
            // command name so it runs. Without the space, the name would sit on the command line
            // without running.
            btnCommandLarge1.CommandParameter = "KSELECTCommand ";
            // Each button gets its own handler instance. The handler keeps no state, so all
            // instances behave the same.
            btnCommandLarge1.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip1 = new RibbonToolTip();
            // The tooltip Command is display text only. Execute never reads it, so it does not
            // have to match CommandParameter.
            toolTip1.Command = "KSELECTCommand Change jobs or Change directories or Both";
            toolTip1.Title = "KSelect to change jobs and directories";
            // Each \r\n pair in Content starts a new line in the tooltip body.
            toolTip1.Content = "Use Kselect to change jobs and sub-directories. \r\n Overall job management of files. \r\nUses directory dialog box to select jobs\r\n";
            btnCommandLarge1.ToolTip = toolTip1;

            string img2 = kdir + "AlroVioFiles\\kmenu.png";

            // create an image
            BitmapImage btnImage2 = new BitmapImage();
            btnImage2.BeginInit();
            btnImage2.UriSource = new Uri(img2, UriKind.Absolute);
            btnImage2.EndInit();

            // create a button
            RibbonButton btnCommandLarge2 = new RibbonButton();
            btnCommandLarge2.Text = "Kmenu";
            btnCommandLarge2.ShowText = true;
            btnCommandLarge2.ShowImage = true;
            btnCommandLarge2.LargeImage = btnImage2;
            btnCommandLarge2.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge2.Size = RibbonItemSize.Large;
            btnCommandLarge2.CommandParameter = "KMENUCommand ";
            btnCommandLarge2.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip2 = new RibbonToolTip();
            // This tooltip Command reads MENU, while the string actually sent is KMENUCommand.
            // Only CommandParameter decides what runs.
            toolTip2.Command = "MENU Style control ";
            toolTip2.Title = "Pop Up Menu";
            toolTip2.Content = "Press this button to create pop up menu\r\nUse this command to creates ribbon menu\r\n";
            btnCommandLarge2.ToolTip = toolTip2;

            string img3 = kdir + "AlroVioFiles\\licence.png";

            // create an image
            BitmapImage btnImage3 = new BitmapImage();
            btnImage3.BeginInit();
            btnImage3.UriSource = new Uri(img3, UriKind.Absolute);
            btnImage3.EndInit();

            // create a button
            RibbonButton btnCommandLarge3 = new RibbonButton();
            btnCommandLarge3.Text = "LICENCE";
            btnCommandLarge3.ShowText = true;
            btnCommandLarge3.ShowImage = true;
            btnCommandLarge3.LargeImage = btnImage3;
            btnCommandLarge3.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge3.Size = RibbonItemSize.Large;
            btnCommandLarge3.CommandParameter = "LICENCECommand ";
            btnCommandLarge3.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip3 = new RibbonToolTip();
            toolTip3.Command = "LICENCE Command to authorise product";
            toolTip3.Title = "LICENCE get security licence code";
            toolTip3.Content = "Get Ixdavan Licence code.";
            btnCommandLarge3.ToolTip = toolTip3;


            // Items are added in display order, not in the order the buttons were built. The
            // RibbonRowBreak ends the first row, so Jobs and LICENCE share the top row and Kmenu
            // sits alone on the second.
            rPanel1.Source.Items.Add(btnCommandLarge1);

            // An empty row panel placed between the two buttons of the top row. It holds no items
            // of its own.
            rPanel1.Source.Items.Add(new RibbonRowPanel());

            rPanel1.Source.Items.Add(btnCommandLarge3);
            // Everything added after this break goes on a new row.
            rPanel1.Source.Items.Add(new RibbonRowBreak());

            rPanel1.Source.Items.Add(btnCommandLarge2);
        }


        /// <summary>
        /// Builds the plot-file panel with three buttons, using the same sequence as AddPanel1:
        /// create the panel, build the buttons, lay out the rows. Locals such as img1 and btnImage1
        /// reuse names from the other AddPanel methods but are separate per method.
        /// </summary>
        private void AddPanel2(RibbonTab ribTab)
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            Editor acEd = acDoc.Editor;


            // add a new ribbon panel
            RibbonPanelSource rPanelSrc2 = new RibbonPanelSource();
            rPanelSrc2.Title = "Plot File from Ixdavan packages";
            RibbonPanel rPanel2 = new RibbonPanel();
            rPanel2.Source = rPanelSrc2;
            ribTab.Panels.Add(rPanel2);


            // The icon path is not checked before the Uri is built. By contrast, GetIcon tests
            // File.Exists before opening its file.
            string img1 = kdir + "AlroVioFiles\\pqin.png";

            // create an image
            BitmapImage btnImage1 = new BitmapImage();
            btnImage1.BeginInit();
            btnImage1.UriSource = new Uri(img1, UriKind.Absolute);
            btnImage1.EndInit();

            // create a button
            RibbonButton btnCommandLarge1 = new RibbonButton();
            btnCommandLarge1.Text = "Queue";
            btnCommandLarge1.ShowText = true;
            btnCommandLarge1.ShowImage = true;
            btnCommandLarge1.LargeImage = btnImage1;
            btnCommandLarge1.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge1.Size = RibbonItemSize.Large;
            // The button label is Queue, but the string sent is PQINCommand followed by a space.
            // What runs depends only on this value.
            btnCommandLarge1.CommandParameter = "PQINCommand ";
            btnCommandLarge1.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip1 = new RibbonToolTip();
            toolTip1.Command = "PQIN";
            toolTip1.Title = "Input plot file from Queue";
            toolTip1.Content = "Select file generated in Ixdavan to be loaded into AutoCAD.\r\nDisplays list of files from current working directory of Ixdavan\r]\nUses Plot.lay to define layers in AutoCAD\r\nMay update plot.pen on completion of drawing\r\nCheck configuration for special symbols and character ratios\r\n";
            btnCommandLarge1.ToolTip = toolTip1;

            string img2 = kdir + "AlroVioFiles\\pfin.png";

            // create an image
            BitmapImage btnImage2 = new BitmapImage();
            btnImage2.BeginInit();
            btnImage2.UriSource = new Uri(img2, UriKind.Absolute);
            btnImage2.EndInit();

            // create a button
            RibbonButton btnCommandLarge2 = new RibbonButton();
            btnCommandLarge2.Text = "PFIN";
            btnCommandLarge2.ShowText = true;
            btnCommandLarge2.ShowImage = true;
            btnCommandLarge2.LargeImage = btnImage2;
            btnCommandLarge2.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge2.Size = RibbonItemSize.Large;
            btnCommandLarge2.CommandParameter = "PFINCommand ";
            btnCommandLarge2.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip2 = new RibbonToolTip();
            toolTip2.Command = "PFIN Plot File INput ";
            toolTip2.Title = "Loads Ixdavan plot file from any location";
            toolTip2.Content = "Select file generated in Ixdavan to be loaded into AutoCAD.\r\nDisplays list of files from current working directory of Ixdavan\r]\nUses Plot.lay to define layers in AutoCAD\r\nMay update plot.pen on completion of drawing\r\nCheck configuration for special symbols and character ratios\r\n";
            btnCommandLarge2.ToolTip = toolTip2;

            string img3 = kdir + "AlroVioFiles\\pfout.png";

            // create an image
            BitmapImage btnImage3 = new BitmapImage();
            btnImage3.BeginInit();
            btnImage3.UriSource = new Uri(img3, UriKind.Absolute);
            btnImage3.EndInit();

            // create a button
            RibbonButton btnCommandLarge3 = new RibbonButton();
            btnCommandLarge3.Text = "PFOUT";
            btnCommandLarge3.ShowText = true;
            btnCommandLarge3.ShowImage = true;
            btnCommandLarge3.LargeImage = btnImage3;
            btnCommandLarge3.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge3.Size = RibbonItemSize.Large;
            btnCommandLarge3.CommandParameter = "PFOUTCommand ";
            btnCommandLarge3.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip3 = new RibbonToolTip();
            toolTip3.Command = "PFOUT Plot File Output from AutoCAD";
            toolTip3.Title = "Outputs an AutoCAD drawing as a Ixdavan Plot file";
            toolTip3.Content = "Current AutoCAD drawing is output as a Ixdavan Plot file.\r\nUses Ixdavan current job to determine start file name and location.\r]\nAutomatically over-writes files\r\n";
            btnCommandLarge3.ToolTip = toolTip3;


//            pqin queue file to upload as plot file
            rPanel2.Source.Items.Add(btnCommandLarge1);

            // Queue and PFOUT share the first row, and PFIN sits alone on the second.
            // btnCommandLarge3 is added before the break and btnCommandLarge2 after it.
            rPanel2.Source.Items.Add(new RibbonRowPanel());

            rPanel2.Source.Items.Add(btnCommandLarge3);
            rPanel2.Source.Items.Add(new RibbonRowBreak());
            rPanel2.Source.Items.Add(btnCommandLarge2);

        }


        /// <summary>
        /// Builds the Model Space Commands panel. With six buttons it is the largest panel here,
        /// laid out as two rows of three.
        /// </summary>
        private void AddPanel3(RibbonTab ribTab)
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            Editor acEd = acDoc.Editor;


            // add a new ribbon panel
            RibbonPanelSource rPanelSrc3 = new RibbonPanelSource();
            rPanelSrc3.Title = "Model Space Commands";
            RibbonPanel rPanel3 = new RibbonPanel();
            rPanel3.Source = rPanelSrc3;
            ribTab.Panels.Add(rPanel3);


            string img1 = kdir + "AlroVioFiles\\urin.png";

            // create an image
            BitmapImage btnImage1 = new BitmapImage();
            btnImage1.BeginInit();
            btnImage1.UriSource = new Uri(img1, UriKind.Absolute);
            btnImage1.EndInit();

            // create a button
            RibbonButton btnCommandLarge1 = new RibbonButton();
            btnCommandLarge1.Text = "URIN";
            btnCommandLarge1.ShowText = true;
            btnCommandLarge1.ShowImage = true;
            btnCommandLarge1.LargeImage = btnImage1;
            btnCommandLarge1.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge1.Size = RibbonItemSize.Large;
            btnCommandLarge1.CommandParameter = "URINCommand ";
            // Every button in this file is configured the same way. Only Text, the icon file,
            // CommandParameter and the tooltip strings vary, so a new button can copy one block
            // and change just those.
            btnCommandLarge1.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip1 = new RibbonToolTip();
            toolTip1.Command = "URIN Command";
            toolTip1.Title = "Survey input Binary File from Ixdavan to AutoCAD";
            toolTip1.Content = "Loads 3D strings from Ixdavan (UR format) into AutoCAD as 3DPolylines on various layers\r\nUse configuration to define naming of layers \r\nNormally each plot code is on a separate layer\r\nStrings drawn as lines between data points\r\n";
            btnCommandLarge1.ToolTip = toolTip1;

            string img2 = kdir + "AlroVioFiles\\trin.png";

            // create an image
            BitmapImage btnImage2 = new BitmapImage();
            btnImage2.BeginInit();
            btnImage2.UriSource = new Uri(img2, UriKind.Absolute);
            btnImage2.EndInit();

            // create a button
            RibbonButton btnCommandLarge2 = new RibbonButton();
            btnCommandLarge2.Text = "TRIN";
            btnCommandLarge2.ShowText = true;
            btnCommandLarge2.ShowImage = true;
            btnCommandLarge2.LargeImage = btnImage2;
            btnCommandLarge2.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge2.Size = RibbonItemSize.Large;
            btnCommandLarge2.CommandParameter = "TRINCommand ";
            btnCommandLarge2.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip2 = new RibbonToolTip();
            toolTip2.Command = "TRIN Command";
            toolTip2.Title = "Survey input Text File from Ixdavan to AutoCAD";
            toolTip2.Content = "Loads 3D strings from Ixdavan (TR format) into AutoCAD as 3DPolylines on various layers\r\nUse configuration to define naming of layers \r\nNormally each plot code is on a separate layer\r\nStrings drawn as lines between data points\r\n";
            btnCommandLarge2.ToolTip = toolTip2;

            string img3 = kdir + "AlroVioFiles\\utin.png";

            // create an image
            BitmapImage btnImage3 = new BitmapImage();
            btnImage3.BeginInit();
            btnImage3.UriSource = new Uri(img3, UriKind.Absolute);
            btnImage3.EndInit();

            // create a button
            RibbonButton btnCommandLarge3 = new RibbonButton();
            btnCommandLarge3.Text = "UTIN";
            btnCommandLarge3.ShowText = true;
            btnCommandLarge3.ShowImage = true;
            btnCommandLarge3.LargeImage = btnImage3;
            btnCommandLarge3.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge3.Size = RibbonItemSize.Large;
            // UTIN is built third but placed last in the layout, at the end of the second row.
            btnCommandLarge3.CommandParameter = "UTINCommand ";
            btnCommandLarge3.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip3 = new RibbonToolTip();
            toolTip3.Command = "UTIN: Load Triangles inot AutoCAD";
            toolTip3.Title = "Input Binary triangle File from Ixdavan to AutoCAD";
            toolTip3.Content = "Loads 3D traingles from Ixdavan (UT format) into AutoCAD as 3DFaces on various layers\r\nUse configuration to define naming of layers \r\nUse configuration to define MESH or Grid surface definition \r\nLayer name based on slope or aspect\r\nOr use colour from Tripaint to match layers in AutoCAD.\r\n";
            btnCommandLarge3.ToolTip = toolTip3;

            string img4 = kdir + "AlroVioFiles\\halout.png";

            // create an image
            BitmapImage btnImage4 = new BitmapImage();
            btnImage4.BeginInit();
            btnImage4.UriSource = new Uri(img4, UriKind.Absolute);
            btnImage4.EndInit();

            // create a button
            RibbonButton btnCommandLarge4 = new RibbonButton();
            btnCommandLarge4.Text = "HALOUT";
            btnCommandLarge4.ShowText = true;
            btnCommandLarge4.ShowImage = true;
            btnCommandLarge4.LargeImage = btnImage4;
            btnCommandLarge4.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge4.Size = RibbonItemSize.Large;
            // HALOUT is built fourth but placed third on the first row.
            btnCommandLarge4.CommandParameter = "HALOUTCommand ";
            btnCommandLarge4.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip4 = new RibbonToolTip();
            toolTip4.Command = "HALOUT Command (Alignment output from AutoCAD)";
            toolTip4.Title = "Output alignments to HAL as transfer files";
            toolTip4.Content = "Define alignments as a single polylines with arcs and curves in AutoCAD.\r\nExport the alignment to HAL as normal Ixdavan Job.\r\nUse configuration to define intervals on straights and curves \r\nOptionally update job details\r\nCan be pegged or shift line or both.\r\n";
            btnCommandLarge4.ToolTip = toolTip4;

            string img5 = kdir + "AlroVioFiles\\urout.png";

            // create an image
            BitmapImage btnImage5 = new BitmapImage();
            btnImage5.BeginInit();
            btnImage5.UriSource = new Uri(img5, UriKind.Absolute);
            btnImage5.EndInit();

            // create a button
            RibbonButton btnCommandLarge5 = new RibbonButton();
            btnCommandLarge5.Text = "UROUT";
            btnCommandLarge5.ShowText = true;
            btnCommandLarge5.ShowImage = true;
            btnCommandLarge5.LargeImage = btnImage5;
            btnCommandLarge5.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge5.Size = RibbonItemSize.Large;
            btnCommandLarge5.CommandParameter = "UROUTCommand ";
            btnCommandLarge5.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip5 = new RibbonToolTip();
            toolTip5.Command = "UROUT:  Survey Output Binary File ";
            toolTip5.Title = "Survey output Binary File from AutoCAD to Ixdavan";
            toolTip5.Content = "Output 3D strings to Ixdavan (UR format) from AutoCAD as 3DPolylines\r\nLayers define plot codes \r\nUse configuration to define how arcs and curves are handled \r\nCurves are broken into a series of points at a given interval\r\n";
            btnCommandLarge5.ToolTip = toolTip5;

            string img6 = kdir + "AlroVioFiles\\trout.png";

            // create an image
            BitmapImage btnImage6 = new BitmapImage();
            btnImage6.BeginInit();
            btnImage6.UriSource = new Uri(img6, UriKind.Absolute);
            btnImage6.EndInit();

            // create a button
            RibbonButton btnCommandLarge6 = new RibbonButton();
            btnCommandLarge6.Text = "TROUT";
            btnCommandLarge6.ShowText = true;
            btnCommandLarge6.ShowImage = true;
            btnCommandLarge6.LargeImage = btnImage6;
            btnCommandLarge6.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge6.Size = RibbonItemSize.Large;
            btnCommandLarge6.CommandParameter = "TROUTCommand ";
            btnCommandLarge6.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip6 = new RibbonToolTip();
            toolTip6.Command = "TROUT: Survey output Text File";
            toolTip6.Title = "Survey output Text File from AutoCAD to Ixdavan";
            toolTip6.Content = "Outputs 3D strings to Ixdavan (TR format) from AutoCAD 3DPolylines\r\nLayers define plot codes \r\nUse configuration to define how arcs and curves are handled \r\nCurves are broken into a series of points at a given interval\r\n";
            btnCommandLarge6.ToolTip = toolTip6;


            // The first row holds URIN, UROUT and HALOUT; the second holds TRIN, TROUT and UTIN.
            // Within a row, an empty RibbonRowPanel separates each pair of buttons. The single
            // RibbonRowBreak between HALOUT and TRIN splits the six buttons into two rows.
            rPanel3.Source.Items.Add(btnCommandLarge1);

            rPanel3.Source.Items.Add(new RibbonRowPanel());
            rPanel3.Source.Items.Add(btnCommandLarge5);
            rPanel3.Source.Items.Add(new RibbonRowPanel());
            rPanel3.Source.Items.Add(btnCommandLarge4);
            // Moving this break changes how many buttons fall on each row. Removing it would put
            // all six on one row.
            rPanel3.Source.Items.Add(new RibbonRowBreak());
            rPanel3.Source.Items.Add(btnCommandLarge2);
            rPanel3.Source.Items.Add(new RibbonRowPanel());
            rPanel3.Source.Items.Add(btnCommandLarge6);
            rPanel3.Source.Items.Add(new RibbonRowPanel());
            rPanel3.Source.Items.Add(btnCommandLarge3);

        }


        /// <summary>
        /// Builds the Utilities panel with four buttons in two rows of two.
        /// </summary>
        private void AddPanel4(RibbonTab ribTab)
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            Editor acEd = acDoc.Editor;


            // add a new ribbon panel
            RibbonPanelSource rPanelSrc4 = new RibbonPanelSource();
            rPanelSrc4.Title = "Utilities";
            RibbonPanel rPanel4 = new RibbonPanel();
            rPanel4.Source = rPanelSrc4;
            ribTab.Panels.Add(rPanel4);


            string img1 = kdir + "AlroVioFiles\\pt2lev.png";

            // create an image
            BitmapImage btnImage1 = new BitmapImage();
            btnImage1.BeginInit();
            btnImage1.UriSource = new Uri(img1, UriKind.Absolute);
            btnImage1.EndInit();

            // create a button
            RibbonButton btnCommandLarge1 = new RibbonButton();
            btnCommandLarge1.Text = "PT2LEV";
            btnCommandLarge1.ShowText = true;
            btnCommandLarge1.ShowImage = true;
            btnCommandLarge1.LargeImage = btnImage1;
            btnCommandLarge1.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge1.Size = RibbonItemSize.Large;
            btnCommandLarge1.CommandParameter = "PT2LEVCommand ";
            btnCommandLarge1.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip1 = new RibbonToolTip();
            // Here the tooltip Command holds a sentence rather than a command name. As elsewhere,
            // it is shown text only.
            toolTip1.Command = "Point is converted to a text value and plotted at the point";
            toolTip1.Title = "Point to Level";
            toolTip1.Content = "Point is converted to a text value and plotted at the point. \r\nOnly points (not lines selected) all text entities ignored\r\nCreates text at text height defined in configuration files\r\n";
            btnCommandLarge1.ToolTip = toolTip1;

            string img2 = kdir + "AlroVioFiles\\lev2pt.png";

            // create an image
            BitmapImage btnImage2 = new BitmapImage();
            btnImage2.BeginInit();
            btnImage2.UriSource = new Uri(img2, UriKind.Absolute);
            btnImage2.EndInit();

            // create a button
            RibbonButton btnCommandLarge2 = new RibbonButton();
            btnCommandLarge2.Text = "LEV2PT";
            btnCommandLarge2.ShowText = true;
            btnCommandLarge2.ShowImage = true;
            btnCommandLarge2.LargeImage = btnImage2;
            btnCommandLarge2.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge2.Size = RibbonItemSize.Large;
            btnCommandLarge2.CommandParameter = "LEV2PTCommand ";
            btnCommandLarge2.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip2 = new RibbonToolTip();
            toolTip2.Command = "Text to a 3D point";
            toolTip2.Title = "Text Level to Point";
            toolTip2.Content = "The text at a point is used to create a 3D point with the XY of the point. \r\nThe height is determined by converting the text to a number. \r\nSelects text objects only and ignores all linework.\r\nTurn to PDMODE 2 to see points in drawing\r\n";
            btnCommandLarge2.ToolTip = toolTip2;

            string img3 = kdir + "AlroVioFiles\\padlev.png";

            // create an image
            BitmapImage btnImage3 = new BitmapImage();
            btnImage3.BeginInit();
            btnImage3.UriSource = new Uri(img3, UriKind.Absolute);
            btnImage3.EndInit();

            // create a button
            RibbonButton btnCommandLarge3 = new RibbonButton();
            btnCommandLarge3.Text = "PADLEV";
            btnCommandLarge3.ShowText = true;
            btnCommandLarge3.ShowImage = true;
            btnCommandLarge3.LargeImage = btnImage3;
            btnCommandLarge3.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge3.Size = RibbonItemSize.Large;
            btnCommandLarge3.CommandParameter = "PADLEVCommand ";
            btnCommandLarge3.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip3 = new RibbonToolTip();
            toolTip3.Command = "PADLEV creates 3D cadastral slabs";
            toolTip3.Title = "PADLEV";
            toolTip3.Content = "Create a floor slab bounded by the Cadastral boundaries offset from the boundary.\r\nDefine the series of cadastral boundaries and add floor level as text inside the lot \r\nSelect boundaries and texts anda new slab is created on a new layer for each p;roperty. \r\nExport file to Ixdavan to workout the earthworks volumes \r\nView in 3DOrbit.";
            btnCommandLarge3.ToolTip = toolTip3;

            string img4 = kdir + "AlroVioFiles\\pelev.png";

            // create an image
            BitmapImage btnImage4 = new BitmapImage();
            btnImage4.BeginInit();
            btnImage4.UriSource = new Uri(img4, UriKind.Absolute);
            btnImage4.EndInit();

            // create a button
            RibbonButton btnCommandLarge4 = new RibbonButton();
            btnCommandLarge4.Text = "PELEV";
            btnCommandLarge4.ShowText = true;
            btnCommandLarge4.ShowImage = true;
            btnCommandLarge4.LargeImage = btnImage4;
            btnCommandLarge4.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge4.Size = RibbonItemSize.Large;
            // PELEV ends the second row and is the last item added to this panel.
            btnCommandLarge4.CommandParameter = "PELEVCommand ";
            btnCommandLarge4.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip4 = new RibbonToolTip();
            toolTip4.Command = "Change elevation on a polyline.";
            toolTip4.Title = "Edit Polyline Elevation";
            toolTip4.Content = "A slected polyline is either set to a level or modified by adding or subtracting a height differ3e3nce.\r\nUse to define elevation along a string line in 3D space.\r\nDefines levels inside of the AutoCAD drawing\r\n";
            btnCommandLarge4.ToolTip = toolTip4;


            // PT2LEV and PADLEV form the top row, and LEV2PT and PELEV the bottom row. The break
            // follows btnCommandLarge3, so rows follow position in this list, not variable number.
            rPanel4.Source.Items.Add(btnCommandLarge1);

            rPanel4.Source.Items.Add(new RibbonRowPanel());

            rPanel4.Source.Items.Add(btnCommandLarge3);
            rPanel4.Source.Items.Add(new RibbonRowBreak());

            rPanel4.Source.Items.Add(btnCommandLarge2);
            rPanel4.Source.Items.Add(new RibbonRowPanel());

            rPanel4.Source.Items.Add(btnCommandLarge4);
        }


        /// <summary>
        /// Builds the Configuration panel with About, Help and Options. It is the last panel added
        /// to the tab.
        /// </summary>
        private void AddPanel5(RibbonTab ribTab)
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            Editor acEd = acDoc.Editor;


            // add a new ribbon panel
            RibbonPanelSource rPanelSrc5 = new RibbonPanelSource();
            rPanelSrc5.Title = "Configuration";
            RibbonPanel rPanel5 = new RibbonPanel();
            rPanel5.Source = rPanelSrc5;
            ribTab.Panels.Add(rPanel5);


            string img1 = kdir + "AlroVioFiles\\kabout.png";

            // create an image
            BitmapImage btnImage1 = new BitmapImage();
            btnImage1.BeginInit();
            btnImage1.UriSource = new Uri(img1, UriKind.Absolute);
            btnImage1.EndInit();

            // create a button
            RibbonButton btnCommandLarge1 = new RibbonButton();
            btnCommandLarge1.Text = "About";
            btnCommandLarge1.ShowText = true;
            btnCommandLarge1.ShowImage = true;
            btnCommandLarge1.LargeImage = btnImage1;
            btnCommandLarge1.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge1.Size = RibbonItemSize.Large;
            btnCommandLarge1.CommandParameter = "KABOUTCommand ";
            btnCommandLarge1.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip1 = new RibbonToolTip();
            toolTip1.Command = "ABOUT Command";
            toolTip1.Title = "ABOUT Ixdavan AutoCAD Ribbon";
            toolTip1.Content = "Ixdavan Software, 1 Sample Street, PO Box 1, Sampletown, Region 0000.\r\nemail at acad@cadsupport.example\r\n";
            btnCommandLarge1.ToolTip = toolTip1;

            string img2 = kdir + "AlroVioFiles\\khelp.png";

            // create an image
            BitmapImage btnImage2 = new BitmapImage();
            btnImage2.BeginInit();
            btnImage2.UriSource = new Uri(img2, UriKind.Absolute);
            btnImage2.EndInit();

            // create a button
            RibbonButton btnCommandLarge2 = new RibbonButton();
            btnCommandLarge2.Text = "Help";
            btnCommandLarge2.ShowText = true;
            btnCommandLarge2.ShowImage = true;
            btnCommandLarge2.LargeImage = btnImage2;
            btnCommandLarge2.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge2.Size = RibbonItemSize.Large;
            // Help is built second but placed alone on the second row.
            btnCommandLarge2.CommandParameter = "KHELPCommand ";
            btnCommandLarge2.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip2 = new RibbonToolTip();
            toolTip2.Command = "HELP Command";
            toolTip2.Title = "HELP Ixdavan AutoCAD Ribbon";
            toolTip2.Content = "Ixdavan Software, 1 Sample Street, PO Box 1, Sampletown, Region 0000.\r\nPhone +00 0 0000 0000 or email acad@cadsupport.example\r\n";
            btnCommandLarge2.ToolTip = toolTip2;

            string img3 = kdir + "AlroVioFiles\\kconfig.png";

            // create an image
            BitmapImage btnImage3 = new BitmapImage();
            btnImage3.BeginInit();
            btnImage3.UriSource = new Uri(img3, UriKind.Absolute);
            btnImage3.EndInit();

            // create a button
            RibbonButton btnCommandLarge3 = new RibbonButton();
            btnCommandLarge3.Text = "Options";
            btnCommandLarge3.ShowText = true;
            btnCommandLarge3.ShowImage = true;
            btnCommandLarge3.LargeImage = btnImage3;
            btnCommandLarge3.Orientation = System.Windows.Controls.Orientation.Horizontal;
            btnCommandLarge3.Size = RibbonItemSize.Large;
            // Options is built third but shares the first row with About.
            btnCommandLarge3.CommandParameter = "KCONFIGCommand ";
            btnCommandLarge3.CommandHandler = new AdskCommandHandler();
            RibbonToolTip toolTip3 = new RibbonToolTip();
            toolTip3.Command = "Configuration Command";
            toolTip3.Title = "Configuration of Ixdavan AutoCAD Parameters";
            toolTip3.Content = "Parameters for Ixdavan AutoCAD controls.  Separate dialog box for details. \r\nUse to set layers names, data precision, text heights etc\r\n";
            btnCommandLarge3.ToolTip = toolTip3;

            // About and Options share the top row, and Help sits alone below the break.
            rPanel5.Source.Items.Add(btnCommandLarge1);
            rPanel5.Source.Items.Add(new RibbonRowPanel());
            rPanel5.Source.Items.Add(btnCommandLarge3);
            rPanel5.Source.Items.Add(new RibbonRowBreak());
            rPanel5.Source.Items.Add(btnCommandLarge2);
        }

        /// <summary>
        /// Loads a .ico file from the folder that holds this assembly and returns its first frame,
        /// or null when the file does not exist. For example, with the assembly at
        /// D:\Tools\menu.dll and ico set to run.ico, it reads D:\Tools\run.ico.
        /// </summary>
        private ImageSource GetIcon(string ico)
        {
            // Location is the full path of the loaded assembly file. GetDirectoryName strips the
            // file name and leaves no trailing separator, which is why a backslash is inserted
            // before ico.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string iconPath = path + "\\" + ico;

            // A missing file returns null rather than throwing, so callers must handle a null
            // ImageSource.
            if (File.Exists(iconPath))
            {

                // FileShare.Read lets other readers open the file while it is decoded. The using
                // block closes the stream when the method returns.
                using (Stream iconStream = new FileStream(iconPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {

                    // PreservePixelFormat keeps each stored image in its own pixel format instead
                    // of converting it.
                    var decoder = new IconBitmapDecoder(
                        iconStream,
                        BitmapCreateOptions.PreservePixelFormat,
                        BitmapCacheOption.Default);

                    // An icon file can hold several sizes. Only the first stored frame is
                    // returned, whatever its size.
                    return decoder.Frames[0];
                }

            }
            else
                return null;
        }

        /// <summary>
        /// Turns ribbon clicks into AutoCAD commands. The ribbon passes the clicked item to Execute
        /// as the parameter, so the handler reads the command from the item itself and needs no
        /// state of its own.
        /// </summary>
        public class AdskCommandHandler : System.Windows.Input.ICommand
        {
            /// <summary>
            /// Required by ICommand, but nothing raises it, since CanExecute never changes.
            /// </summary>
            public event EventHandler CanExecuteChanged;

            /// <summary>
            /// Always returns true, so every item using this handler stays enabled whatever the
            /// parameter or the document state.
            /// </summary>
            public bool CanExecute(object parameter)
            {
                return true;
            }

            /// <summary>
            /// The two type checks run independently. A RibbonButton has its command string sent, a
            /// RibbonTextBox has its text shown, and any other parameter, including null, does
            /// nothing.
            /// </summary>
            public void Execute(object parameter)
            {
                // as yields null instead of throwing when the parameter is not a RibbonButton,
                // which lets the text-box check below run next.
                RibbonButton itm = parameter as RibbonButton;

                if (null != itm)
                {
                    // The (string) cast throws InvalidCastException if CommandParameter holds a
                    // non-string value. MdiActiveDocument is read at click time, so the command
                    // goes to whichever drawing is active then. The arguments activate that
                    // document, skip wrapping up an inactive document and echo the command. The
                    // string is queued and runs when AutoCAD next processes input, not before
                    // Execute returns.
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute((string)itm.CommandParameter, true, false, true);
                }
                // No panel in this class creates a RibbonTextBox. This branch handles text boxes
                // wired to the same handler.
                RibbonTextBox txt = parameter as RibbonTextBox;
                if (null != txt)
                {
                    // Uses the Windows Forms MessageBox, which shows TextValue in a modal dialog.
                    System.Windows.Forms.MessageBox.Show(txt.TextValue);
                }
            }
        }
    }

}
