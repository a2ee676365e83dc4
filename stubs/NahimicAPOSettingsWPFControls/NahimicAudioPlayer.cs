// Stand-in for the vendor's NahimicAPOSettingsWPFControls: plays a sound file with WPF's MediaPlayer.
using System;
using System.Windows.Media;

namespace NahimicSettingsWPFControls
{
    public class NahimicAudioPlayer
    {
        private readonly MediaPlayer _mediaPlayer = new MediaPlayer();

        public event EventHandler AudioStopped;

        public NahimicAudioPlayer()
        {
            _mediaPlayer.MediaEnded += (sender, e) => AudioStopped?.Invoke(this, EventArgs.Empty);
        }

        public void Load(string filePath)
        {
            _mediaPlayer.Open(new Uri(filePath));
        }

        public void Play()
        {
            _mediaPlayer.Play();
        }

        public void Stop()
        {
            _mediaPlayer.Stop();
        }
    }
}
