// A plain stand-in for AutoCAD, written from adxMenu.cs's calls: the application, its drawings and
// the extension-application interface. It opens one drawing and queues the commands sent to it.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Database
    {
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor
    {
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        public DatabaseServices.Database Database { get; } = new DatabaseServices.Database();
        public EditorInput.Editor Editor { get; } = new EditorInput.Editor();

        /// <summary>The drawing's command line: the strings sent to it, in order and as given.</summary>
        public Queue<string> CommandLine { get; } = new Queue<string>();

        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            CommandLine.Enqueue(command);
            if (echoCommand)
                Console.WriteLine("Command: " + command);
        }
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; } = new Document();
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        public static event EventHandler Idle;

        /// <summary>The host's part: the application has gone idle.</summary>
        public static void RaiseIdle()
        {
            Idle?.Invoke(null, EventArgs.Empty);
        }
    }
}
