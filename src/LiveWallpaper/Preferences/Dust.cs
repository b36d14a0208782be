/*
 * Shows or hides DustObject by activating or deactivating it whenever the boolean dust preference
 * is loaded or changed.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class Dust : PreferenceBase<bool>
    {
        public GameObject DustObject;

        protected override string _PreferenceKey
        {
            get
            {
                return "dust";
            }
        }

        protected override void OnPreferenceChanged(bool value)
        {
            DustObject.SetActive(value);
        }
    }
}
