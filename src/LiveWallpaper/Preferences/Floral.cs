/*
 * Shows or hides FloralObject by activating or deactivating it whenever the boolean floral
 * preference is loaded or changed.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class Floral : PreferenceBase<bool>
    {
        public GameObject FloralObject;

        protected override string _PreferenceKey
        {
            get
            {
                return "floral";
            }
        }

        protected override void OnPreferenceChanged(bool value)
        {
            FloralObject.SetActive(value);
        }
    }
}
