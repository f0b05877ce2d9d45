// Stand-in for the Android native +1 button plugin: it keeps and logs the page, where the button
// sits and whether it shows.
using UnityEngine;

public enum AN_PlusBtnSize { medium }

public class AN_PlusButton
{
    public readonly string url;
    public readonly AN_PlusBtnSize size;
    public TextAnchor gravity;
    public bool showing;

    public AN_PlusButton(string url, AN_PlusBtnSize size)
    {
        this.url = url;
        this.size = size;
        showing = true;
        Debug.Log("+1 button shown for " + url);
    }

    public void SetGravity(TextAnchor gravity)
    {
        this.gravity = gravity;
        Debug.Log("+1 button at " + gravity);
    }

    public void Hide()
    {
        showing = false;
        Debug.Log("+1 button hidden");
    }
}
