// Stand-in for Marmoset Skyshop's skies (mset.Sky, mset.SkyManager): a sky is a component, and the
// manager holds the one that lights the scene. Nothing is lit here.
using UnityEngine;

namespace mset
{
    public class Sky : MonoBehaviour
    {
    }

    public class SkyManager : MonoBehaviour
    {
        public Sky GlobalSky { get; set; }

        /// <summary>
        /// The scene's manager.
        /// </summary>
        public static SkyManager Get()
        {
            return FindObjectOfType<SkyManager>();
        }
    }
}
