/*
 * Takes the device's current acceleration as the gyroscope offset whenever the calibrate_gyro
 * event or preference arrives, and keeps its x and y in PlayerPrefs. The empty Awake skips the
 * inherited load-and-apply step, so calibration happens only on demand, and Start restores the
 * saved x and y instead.
 */
using LostPolygon.uLiveWallpaper;

using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class CalibrateGyroscope : PreferenceBase<bool>, IDontRunOnAwake
    {
        protected override string _PreferenceKey
        {
            get
            {
                return "calibrate_gyro";
            }
        }

        // Suppress all Awakes
        public void Awake() { }

        protected override void OnPreferenceChanged(bool value)
        {
            // A preference change carries no data, so it reuses the event path with an empty
            // string.
            OnCustomEventReceived(string.Empty);
        }

        protected override void OnCustomEventReceived(string eventData)
        {
            GyroscopeManager.GyroDisplacement = Input.acceleration;
            PlayerPrefs.SetFloat("calibrate_gyro_x", GyroscopeManager.GyroDisplacement.x);
            PlayerPrefs.SetFloat("calibrate_gyro_y", GyroscopeManager.GyroDisplacement.y);
        }

        private void Start()
        {
            // Falls back to the current value when nothing is saved; z is never stored and keeps
            // whatever it had.
            GyroscopeManager.GyroDisplacement.x = PlayerPrefs.GetFloat("calibrate_gyro_x", GyroscopeManager.GyroDisplacement.x);
            GyroscopeManager.GyroDisplacement.y = PlayerPrefs.GetFloat("calibrate_gyro_y", GyroscopeManager.GyroDisplacement.y);
        }
    }
}
