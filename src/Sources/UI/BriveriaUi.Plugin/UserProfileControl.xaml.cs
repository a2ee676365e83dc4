/*
 * Defines the settings that belong to a user profile, and a list-box control that ties the
 * selected profile to the shared settings object. On load, the control subscribes to setting
 * notifications, reads the last loaded profile name, maps it to a numeric id and selects the
 * matching list item; a selection change loads that profile by id. After that, each notified
 * change to a listed setting saves the profile under the selected id. Reset, import and export
 * also act on the selected profile.
 */
using System;
using NahimicSettingsWPFControls;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using NahimicSettingsIPCLib;
using System.Linq;

namespace TelneBex
{
    /// <summary>
    /// Pairs a display name with the numeric id passed to LoadProfile, SaveProfile and
    /// ResetProfile; ToString returns the name, so a list item holding this object shows the name.
    /// </summary>
    public class BriveriaUserProfile
    {
        public string ProfileName { get; set; }
        public int ProfileId { get; set; }

        /// <summary>
        /// Linear search of SUPPORTED_SETTINGS, used both to filter observed notifications and to
        /// decide which changes trigger a save.
        /// </summary>
        public static bool SupportSetting(ENahimicSetting eSetting)
        {
            return SUPPORTED_SETTINGS.Contains(eSetting);
        }

        override public string ToString()
        {
            return ProfileName;
        }

        /// <summary>
        /// The settings passed to the import and export calls, and the ones whose changes cause the
        /// selected profile to be saved.
        /// </summary>
        public static readonly ENahimicSetting[] SUPPORTED_SETTINGS = new ENahimicSetting[] {ENahimicSetting.SpeakerConfiguration,
                                                                                             ENahimicSetting.DSWSetting,
                                                                                             ENahimicSetting.DSWMode,
                                                                                             ENahimicSetting.DSWAngle,
                                                                                             ENahimicSetting.DSWDistance,
                                                                                             ENahimicSetting.DSWQuality,
                                                                                             ENahimicSetting.Ications,
                                                                                             ENahimicSetting.SpeakerConfiguration,
                                                                                             ENahimicSetting.ComressorGain,
                                                                                             ENahimicSetting.CompressorThreshold,
                                                                                             ENahimicSetting.NoiseGateThreshold,
                                                                                             ENahimicSetting.NoiseGateRatio,
                                                                                             ENahimicSetting.Preset,
                                                                                             ENahimicSetting.EQMode,
                                                                                             ENahimicSetting.PresetGain25,
                                                                                             ENahimicSetting.PresetGain100,
                                                                                             ENahimicSetting.PresetGain300,
                                                                                             ENahimicSetting.PresetGain700,
                                                                                             ENahimicSetting.PresetGain2k,
                                                                                             ENahimicSetting.PresetGain4k,
                                                                                             ENahimicSetting.PresetGain8k,
                                                                                             ENahimicSetting.PresetGain16k,
                                                                                             ENahimicSetting.RESET};
    }

    /// <summary>
    /// Interaction logic for UserProfileControl.xaml
    /// </summary>
    public partial class UserProfileControl : NahimicSettingsBaseControl
    {
        public UserProfileControl()
        {
            this.IsAcceptAllSettings = true;
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribing here and unsubscribing in UserControl_Unloaded limits notifications to
            // the time the control is loaded.
            SubscribeToNSetting();

            string currentProfileName = "";
            NahimicSettingsBaseControl.UseNahimicSettings();
            NahimicSettingsBaseControl.s_NahimicSettings.GetStringSetting(ENahimicSetting.LastLoadedProfileName, out currentProfileName);
            NahimicSettingsBaseControl.ReleaseNahimicSettings();

            // A stored name such as "Music.nsx" becomes id 4; an empty or unknown name falls back
            // to id 1.
            int profileId = GetIdFromName(currentProfileName);

            // Each item must be a ListBoxItem whose Content is a BriveriaUserProfile, or the casts
            // throw; if several items share the id the last one stays selected, and if none match
            // the selection is left as it was.
            foreach (ListBoxItem item in this.PART_UserProfileListBox.Items)
            {
                BriveriaUserProfile profile = (BriveriaUserProfile)item.Content;
                if(profile.ProfileId == profileId)
                {
                    this.PART_UserProfileListBox.SelectedItem = item;
                }
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            UnsubscribeFromNSetting();
        }

        /// <summary>
        /// Maps a profile file name to its id: Communication 0, Flat 1, Gaming 2, Movies 3, Music
        /// 4; the default case returns 1, so an unrecognised name selects the same profile as
        /// "Flat.nsx".
        /// </summary>
        private int GetIdFromName(string profileName)
        {
            switch(profileName)
            {
                case "Gaming.nsx":
                    return 2;
                case "Music.nsx":
                    return 4;
                case "Movies.nsx":
                    return 3;
                case "Flat.nsx":
                    return 1;
                case "Communication.nsx":
                    return 0;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected; every caller returns early in that case, so no
        /// settings call is made without a profile id.
        /// </summary>
        private BriveriaUserProfile GetCurrentProfile()
        {
            ListBoxItem item = (ListBoxItem)this.PART_UserProfileListBox.SelectedItem;            
            if(item == null)
            {
                return null;
            }
            return (BriveriaUserProfile)item.Content;
        }

        private void PART_UserProfileListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            // An empty selection loads nothing.
            BriveriaUserProfile currentProfile = GetCurrentProfile();
            if (currentProfile == null)
            {
                return;
            }

            NahimicSettingsBaseControl.UseNahimicSettings();
            NahimicSettingsBaseControl.s_NahimicSettings.LoadProfile(currentProfile.ProfileId);
            NahimicSettingsBaseControl.ReleaseNahimicSettings();
        }

        /// <summary>
        /// Limits notifications to SUPPORTED_SETTINGS; Notify repeats the same check, so a setting
        /// outside the list is ignored even if it is delivered.
        /// </summary>
        public override bool IsObserving(ENahimicSetting eSetting)
        {
            return BriveriaUserProfile.SupportSetting(eSetting);
        }

        public override void Notify(ENahimicSetting eSetting)
        {
            if (BriveriaUserProfile.SupportSetting(eSetting))
            {
                BriveriaUserProfile currentProfile = GetCurrentProfile();
                if (currentProfile == null)
                {
                    return;
                }

                // Saving on each notified change keeps edits in the selected profile without a
                // separate save step; with no selection the change is not saved.
                NahimicSettingsBaseControl.UseNahimicSettings();
                NahimicSettingsBaseControl.s_NahimicSettings.SaveProfile(currentProfile.ProfileId);
                NahimicSettingsBaseControl.ReleaseNahimicSettings();
            }
        }

        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            // Resets only the selected profile's id, and does nothing when no item is selected.
            BriveriaUserProfile currentProfile = GetCurrentProfile();
            if (currentProfile == null)
            {
                return;
            }

            NahimicSettingsBaseControl.UseNahimicSettings();
            NahimicSettingsBaseControl.s_NahimicSettings.ResetProfile(currentProfile.ProfileId);
            NahimicSettingsBaseControl.ReleaseNahimicSettings();
        }

        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "Sonic Studio Profile|*.sonicprofile";

            openFileDlg.Multiselect = false;
            bool? result = openFileDlg.ShowDialog();
            if (result == true)
            {
                string filePath = openFileDlg.FileName;

                // The file is chosen before the selection is checked, so with no selected profile
                // the chosen file is ignored.
                BriveriaUserProfile currentProfile = GetCurrentProfile();
                if (currentProfile == null)
                {
                    return;
                }
                // LoadParameters must run before SaveProfile so the imported values end up stored
                // in the selected profile; the finally block releases the settings object even if
                // either call throws, and the exception then leaves the handler.
                NahimicSettingsBaseControl.UseNahimicSettings();
                try
                {
                    NahimicSettingsBaseControl.s_NahimicSettings.LoadParameters(filePath, BriveriaUserProfile.SUPPORTED_SETTINGS);
                    NahimicSettingsBaseControl.s_NahimicSettings.SaveProfile(currentProfile.ProfileId);
                }
                finally
                {
                    NahimicSettingsBaseControl.ReleaseNahimicSettings();
                }
            }
        }

        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Set save file default file name
            BriveriaUserProfile currentProfile = GetCurrentProfile();

            if (currentProfile == null)
            {
                return;
            }

            // The dialog proposes the profile's display name as the file name, and DefaultExt
            // supplies the extension when the user types none.
            saveFileDialog.FileName = currentProfile.ProfileName;
            saveFileDialog.DefaultExt = ".sonicprofile";
            // Set file filters
            saveFileDialog.Filter = "Sonic Studio Profile|*.sonicprofile";
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.ValidateNames = true;

            // Show save file dialog box
            Nullable<bool> result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                // Save current settings
                NahimicSettingsBaseControl.UseNahimicSettings();
                try
                {
                    // Only the settings in SUPPORTED_SETTINGS are written, and the finally block
                    // releases the settings object whether or not the save succeeds.
                    NahimicSettingsBaseControl.s_NahimicSettings.SaveParameters(saveFileDialog.FileName, BriveriaUserProfile.SUPPORTED_SETTINGS);
                }
                catch (Exception)
                {

                }
                finally
                {
                    NahimicSettingsBaseControl.ReleaseNahimicSettings();
                }
            }
        }

    }
}
