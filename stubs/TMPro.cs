// Stand-in for the TextMesh Pro text component (TMPro): a UI text that holds its string, with no
// drawing. It is not the real library.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        public string text { get; set; }
    }
}
