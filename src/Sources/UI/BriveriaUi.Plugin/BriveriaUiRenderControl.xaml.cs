/*
 * Code-behind for an output settings panel. It plays a demo sound through a toggle button, swaps
 * the main grid for a custom EQ grid and back, and writes the virtual surround on/off setting to
 * the shared settings object. One flag, updated by both the click handler and the player's stopped
 * event, keeps the toggle's checked state in step with the player.
 */
using System;
using NahimicSettingsWPFControls;
using System.Windows.Controls;
using System.Windows;
using System.IO;
using NahimicSettingsIPCLib;

namespace TelneBex
{
    /// <summary>
    /// Logique d'interaction pour BriveriaUiRenderControl.xaml
    /// </summary>
    public partial class BriveriaUiRenderControl : UserControl
    {
        private NahimicAudioPlayer _audioPlayer;
        private string _audioFilePath;
        /// <summary>
        /// True between a successful Play and either a stopping click or the player's AudioStopped
        /// event; it decides whether the next click stops or starts playback.
        /// </summary>
        private Boolean _bIsAudioTestPlaying;

        public BriveriaUiRenderControl()
        {
            InitializeComponent();
            _audioPlayer = new NahimicAudioPlayer();
            _audioPlayer.AudioStopped += AudioPlayer_AudioStopped;
            _bIsAudioTestPlaying = false;

            _audioFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            _audioFilePath += "\\BravoRo.Inc";
            _audioFilePath += "\\SSROGMB";
            _audioFilePath += "\\UserInterface\\Resources\\Sounds\\sonicstudiodemo.wav";

            // A missing sound file disables the test button at construction, so the click handler
            // is not reached through that button with a path that cannot load.
            if (!File.Exists(_audioFilePath))
            {
                this.TestButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Runs when playback ends by itself, resetting the flag and unchecking the toggle so the
        /// next click starts playback again.
        /// </summary>
        void AudioPlayer_AudioStopped(object sender, EventArgs e)
        {
            _bIsAudioTestPlaying = false;
            TestButton.IsChecked = false;
        }

        private void AudioTestButton_Click(object sender, RoutedEventArgs e)
        {
            if (_bIsAudioTestPlaying)
            {
                _audioPlayer.Stop();
                _bIsAudioTestPlaying = false;
            }
            else
            {
                // If Load or Play throws, the flag and toggle go back to the not-playing state and
                // the exception is not passed on.
                try
                {
                    _audioPlayer.Load(_audioFilePath);
                    _audioPlayer.Play();
                    _bIsAudioTestPlaying = true;
                    TestButton.IsChecked = true;
                }
                catch
                {
                    _bIsAudioTestPlaying = false;
                    TestButton.IsChecked = false;
                }
            }
        }

        private void OpenCustomEQButton_Click(object sender, RoutedEventArgs e)
        {
            // The two grids are shown one at a time; EQValidation_Click reverses this swap.
            this.MainGrid.Visibility = Visibility.Hidden;
            this.CustomEQGrid.Visibility = Visibility.Visible;
        }

        private void EQValidation_Click(object sender, RoutedEventArgs e)
        {
            this.MainGrid.Visibility = Visibility.Visible;
            this.CustomEQGrid.Visibility = Visibility.Hidden;
        }

        private void VirtualSurroundOnOff_Checked(object sender, EventArgs e)
        {
            // Each access to the shared settings object is bracketed by UseNahimicSettings and
            // ReleaseNahimicSettings.
            NahimicSettingsBaseControl.UseNahimicSettings();
            NahimicSettingsBaseControl.s_NahimicSettings.SetBoolSetting(ENahimicSetting.DSWSetting, true);
            NahimicSettingsBaseControl.ReleaseNahimicSettings();
        }

        private void VirtualSurroundOnOff_Unchecked(object sender, EventArgs e)
        {
            NahimicSettingsBaseControl.UseNahimicSettings();
            NahimicSettingsBaseControl.s_NahimicSettings.SetBoolSetting(ENahimicSetting.DSWSetting, false);
            NahimicSettingsBaseControl.ReleaseNahimicSettings();
        }
    }
}
