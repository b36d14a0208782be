// Stand-in for the Unity engine's UI text component (UnityEngine.UI.Text): it holds the text;
// nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }
}
