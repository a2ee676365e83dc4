// Stand-in for the vendor's NahimicSettingsIPCLib: the settings the plug-in uses, spelled as it spells them.
namespace NahimicSettingsIPCLib
{
    public enum ENahimicSetting
    {
        SpeakerConfiguration,
        DSWSetting,
        DSWMode,
        DSWAngle,
        DSWDistance,
        DSWQuality,
        Ications,
        ComressorGain,
        CompressorThreshold,
        NoiseGateThreshold,
        NoiseGateRatio,
        Preset,
        EQMode,
        PresetGain25,
        PresetGain100,
        PresetGain300,
        PresetGain700,
        PresetGain2k,
        PresetGain4k,
        PresetGain8k,
        PresetGain16k,
        RESET,
        LastLoadedProfileName
    }
}
