// Stand-in for TextMeshPro's label: a component that holds its text. Not TextMeshPro.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
