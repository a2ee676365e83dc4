using System;
using System.Windows;
using System.Windows.Controls;
using TelneBex;

namespace BriveriaUi.Example
{
    /// <summary>
    /// The host's part: a window that shows the render and the capture control.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF's Application and controls need a single-threaded apartment; without this attribute
        /// their constructors throw.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application application = new Application();
            TabControl tabs = new TabControl();
            tabs.Items.Add(new TabItem { Header = "Playback", Content = new BriveriaUiRenderControl() });
            tabs.Items.Add(new TabItem { Header = "Microphone", Content = new BriveriaUiCaptureControl() });
            // Run blocks until the window closes.
            application.Run(new Window { Title = "BriveriaUi", Content = tabs });
        }
    }
}
