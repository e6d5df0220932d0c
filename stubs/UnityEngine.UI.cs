// Stand-in for Unity's UI text label: setting its text logs it, as the screen would show it.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown;

        public string text
        {
            get { return shown; }
            set
            {
                shown = value;
                Debug.Log(gameObject.name + " shows " + value);
            }
        }
    }
}
