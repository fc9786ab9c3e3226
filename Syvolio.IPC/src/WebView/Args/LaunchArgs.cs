/*
 * Holds the start-up settings of a web-view helper: page URL, parent window handle, size, user
 * agent, inspector path, off-screen flag, launch guid and main process id. It travels as a Jce
 * struct with one tag per field, numbered 0 to 8.
 */
using System;
using Wup.Jce;

namespace Syvolio.IPC.WebView.Args
{
    public class LaunchArgs : JceStruct
    {
        public string Url { get; set; }

        public IntPtr ParentWindow { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public string UserAgent { get; set; }

        public string InspectorPath { get; set; }

        public bool EnableOffScreen { get; set; }

        public string LaunchGuid { get; set; }

        public int MainProcessId { get; set; }

        /// <summary>
        /// The helper needs the launch guid, which names its pipe, and the main process id, whose
        /// exit it follows.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(LaunchGuid) && MainProcessId > 0;

        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(Url, 0, false);
            // The window handle goes on the wire as a 32-bit int, and ReadFrom rebuilds it with
            // new IntPtr.
            outputStream.Write(ParentWindow.ToInt32(), 1);
            outputStream.Write(Width, 2);
            outputStream.Write(Height, 3);
            outputStream.Write(UserAgent, 4, false);
            outputStream.Write(InspectorPath, 5, false);
            outputStream.Write(EnableOffScreen, 6);
            outputStream.Write(LaunchGuid, 7, false);
            outputStream.Write(MainProcessId, 8);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            Url = inputStream.Read(Url, 0, true);
            // The handle is read as an int through a local default and then wrapped in an IntPtr.
            var parentWindow = 0;
            ParentWindow = new IntPtr(inputStream.Read(parentWindow, 1, true));
            Width = inputStream.Read(Width, 2, true);
            Height = inputStream.Read(Height, 3, true);
            // Tags 4 to 8 are read as optional, so a struct without them still loads. IsValid then
            // rejects one that lacks the guid or the process id.
            UserAgent = inputStream.Read(UserAgent, 4, false);
            InspectorPath = inputStream.Read(InspectorPath, 5, false);
            EnableOffScreen = inputStream.Read(EnableOffScreen, 6, false);
            LaunchGuid = inputStream.Read(LaunchGuid, 7, false);
            MainProcessId = inputStream.Read(MainProcessId, 8, false);
        }

        public override string ToString()
        {
            return $"parent={ParentWindow.ToInt32()}, size=[{Width}, {Height}], url={Url}";
        }
    }
}
