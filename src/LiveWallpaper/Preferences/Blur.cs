/*
 * Toggles every FxPro component from the boolean blur preference, and runs the shared base startup
 * one frame late: Awake only starts a coroutine that waits for end of frame and then calls
 * base.Awake.
 */
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class Blur : PreferenceBase<bool>
    {
        private FxPro[] _FxPro;

        protected override string _PreferenceKey
        {
            get
            {
                return "blur";
            }
        }

        protected override void OnPreferenceChanged(bool value)
        {
            for (int i = 0; i < _FxPro.Length; i++)
                _FxPro[i].enabled = value;
        }

        protected void Awake()
        {
            StartCoroutine(DelayAwake());
        }

        private IEnumerator DelayAwake()
        {
            yield return new WaitForEndOfFrame();
            base.Awake();
        }

        protected override void PreAwake()
        {
            // FindObjectsOfTypeAll also returns inactive components, so effects on disabled
            // objects are toggled too.
            _FxPro = FindObjectsOfTypeAll(typeof(FxPro)) as FxPro[];
        }
    }
}
