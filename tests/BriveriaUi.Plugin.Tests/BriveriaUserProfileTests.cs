/*
 * Checks that BriveriaUserProfile.SupportSetting returns true for DSWSetting and false for
 * LastLoadedProfileName.
 */
using NahimicSettingsIPCLib;
using TelneBex;
using Xunit;

namespace BriveriaUi.Plugin.Tests
{
    public class BriveriaUserProfileTests
    {
        [Fact]
        public void SupportSetting_AcceptsProfileSettingsOnly()
        {
            Assert.True(BriveriaUserProfile.SupportSetting(ENahimicSetting.DSWSetting));
            // The settings stub's LoadProfile writes this entry itself whenever it loads a
            // profile.
            Assert.False(BriveriaUserProfile.SupportSetting(ENahimicSetting.LastLoadedProfileName));
        }
    }
}
