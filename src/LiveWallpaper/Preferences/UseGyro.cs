/*
 * Enables or disables the scene's CameraLookAround component from the boolean use_gyro preference.
 * PreAwake finds it before the base Awake applies the loaded value.
 */
using LostPolygon.uLiveWallpaper;

namespace LiveWallpaper.Preferences
{
    public class UseGyro : PreferenceBase<bool>
    {
        private CameraLookAround _CameraLookAround;

        protected override string _PreferenceKey
        {
            get
            {
                return "use_gyro";
            }
        }

        protected override void OnPreferenceChanged(bool value)
        {
            _CameraLookAround.enabled = value;
        }

        protected override void PreAwake()
        {
            _CameraLookAround = FindObjectOfType<CameraLookAround>();
        }
    }
}
