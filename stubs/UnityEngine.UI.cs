// Stand-in for Unity's UI: the Image that the cut-scene camera fades.
namespace UnityEngine.UI;

public class Image : MonoBehaviour {
    public Color color = new Color(1, 1, 1, 1);
}
