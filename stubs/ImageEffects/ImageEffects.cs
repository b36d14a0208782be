// Stand-ins for the camera's image effects: FxPro (bloom and depth-of-field blur), FXAA
// (anti-aliasing) and DirtyLensFlare (sun flare). Each is a component turned on and off; nothing
// is rendered.
using UnityEngine;

public class FxPro : MonoBehaviour
{
}

public class FXAA : MonoBehaviour
{
}

public class DirtyLensFlare : MonoBehaviour
{
}
