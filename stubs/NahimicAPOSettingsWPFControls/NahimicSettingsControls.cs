// Stand-in for the vendor's NahimicAPOSettingsWPFControls: the switches, sliders and combos that the plug-in's XAML places.
using System.Windows.Controls;

namespace NahimicSettingsWPFControls
{
    public class NahimicSettingsOnOff : CheckBox
    {
    }

    public class NahimicSettingsSlider : Slider
    {
    }

    public class EQPresetComboBox : ComboBox
    {
    }

    public class NahimicSettingsReverbComboBox : ComboBox
    {
    }
}
