// Stand-in for the vendor's NahimicSettingsIPCLib: the settings service, kept in memory in this process.
using System;
using System.Collections.Generic;
using System.IO;

namespace NahimicSettingsIPCLib
{
    public class NahimicSettings
    {
        private static readonly string[] PROFILE_FILE_NAMES = new string[] { "Communication.nsx", "Flat.nsx", "Gaming.nsx", "Movies.nsx", "Music.nsx" };

        private Dictionary<ENahimicSetting, string> _currentSettings = new Dictionary<ENahimicSetting, string>();
        private readonly Dictionary<int, Dictionary<ENahimicSetting, string>> _savedProfiles = new Dictionary<int, Dictionary<ENahimicSetting, string>>();

        public event Action<ENahimicSetting> SettingChanged;

        public void SetBoolSetting(ENahimicSetting eSetting, bool value)
        {
            _currentSettings[eSetting] = value.ToString();
            SettingChanged?.Invoke(eSetting);
        }

        public void GetStringSetting(ENahimicSetting eSetting, out string value)
        {
            if (!_currentSettings.TryGetValue(eSetting, out value))
            {
                value = "";
            }
        }

        public void SaveProfile(int profileId)
        {
            _savedProfiles[profileId] = new Dictionary<ENahimicSetting, string>(_currentSettings);
        }

        public void LoadProfile(int profileId)
        {
            Dictionary<ENahimicSetting, string> savedSettings;
            _savedProfiles.TryGetValue(profileId, out savedSettings);
            _currentSettings = savedSettings == null ? new Dictionary<ENahimicSetting, string>() : new Dictionary<ENahimicSetting, string>(savedSettings);
            _currentSettings[ENahimicSetting.LastLoadedProfileName] = PROFILE_FILE_NAMES[profileId];
        }

        public void ResetProfile(int profileId)
        {
            _savedProfiles.Remove(profileId);
            LoadProfile(profileId);
        }

        public void SaveParameters(string filePath, Array settings)
        {
            List<string> lines = new List<string>();
            foreach (ENahimicSetting eSetting in settings)
            {
                string value;
                if (_currentSettings.TryGetValue(eSetting, out value))
                {
                    lines.Add(eSetting + "=" + value);
                }
            }
            File.WriteAllLines(filePath, lines);
        }

        public void LoadParameters(string filePath, Array settings)
        {
            foreach (string line in File.ReadAllLines(filePath))
            {
                string[] nameAndValue = line.Split('=', 2);
                ENahimicSetting eSetting;
                if (nameAndValue.Length == 2 && Enum.TryParse(nameAndValue[0], out eSetting) && Array.IndexOf(settings, eSetting) >= 0)
                {
                    _currentSettings[eSetting] = nameAndValue[1];
                }
            }
        }
    }
}
