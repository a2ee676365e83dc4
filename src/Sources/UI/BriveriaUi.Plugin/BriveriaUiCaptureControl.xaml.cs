/*
 * Code-behind for a user control whose constructor only builds the XAML-defined visual tree and
 * adds no logic of its own.
 */
using System.Windows.Controls;
using NahimicSettingsWPFControls;
using NahimicSettingsIPCLib;
using System.Windows;

namespace TelneBex
{
    /// <summary>
    /// Interaction logic for BriveriaUiCaptureControl.xaml
    /// </summary>
    public partial class BriveriaUiCaptureControl : UserControl
    {
        public BriveriaUiCaptureControl()
        {
            InitializeComponent();
        }
    }
}
