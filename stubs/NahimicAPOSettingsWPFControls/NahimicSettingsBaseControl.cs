// Stand-in for the vendor's NahimicAPOSettingsWPFControls: the base of the controls that share the Nahimic settings.
using System.Collections.Generic;
using System.Threading;
using System.Windows.Controls;
using NahimicSettingsIPCLib;

namespace NahimicSettingsWPFControls
{
    public class NahimicSettingsBaseControl : UserControl
    {
        public static NahimicSettings s_NahimicSettings;
        private static readonly object s_NahimicSettingsLock = new object();
        private static readonly List<NahimicSettingsBaseControl> s_Subscribers = new List<NahimicSettingsBaseControl>();

        public bool IsAcceptAllSettings { get; set; }

        public static void UseNahimicSettings()
        {
            Monitor.Enter(s_NahimicSettingsLock);
            if (s_NahimicSettings == null)
            {
                s_NahimicSettings = new NahimicSettings();
                s_NahimicSettings.SettingChanged += NotifySubscribers;
            }
        }

        public static void ReleaseNahimicSettings()
        {
            Monitor.Exit(s_NahimicSettingsLock);
        }

        private static void NotifySubscribers(ENahimicSetting eSetting)
        {
            foreach (NahimicSettingsBaseControl subscriber in s_Subscribers.ToArray())
            {
                if (subscriber.IsObserving(eSetting))
                {
                    subscriber.Notify(eSetting);
                }
            }
        }

        protected void SubscribeToNSetting()
        {
            s_Subscribers.Add(this);
        }

        protected void UnsubscribeFromNSetting()
        {
            s_Subscribers.Remove(this);
        }

        public virtual bool IsObserving(ENahimicSetting eSetting)
        {
            return IsAcceptAllSettings;
        }

        public virtual void Notify(ENahimicSetting eSetting)
        {
        }
    }
}
