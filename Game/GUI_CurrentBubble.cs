/*
 * Displays the upcoming bubble as text. triggerUpdate stores the given value, converting
 * non-strings with the Boo runtime's string coercion, and OnGUI copies the stored string into the
 * attached GUIText on every GUI pass.
 */
using System;

[Serializable]
public class GUI_CurrentBubble : UnityEngine.MonoBehaviour
{
    public Classic_gameControl gameControllerObject;
    public string GUInextBubble;

    public virtual void OnGUI()
    {
        guiText.text = GUInextBubble;
    }

    public virtual void triggerUpdate(object nextBubble)
    {
        object _nextBubble = nextBubble;
        if (!(nextBubble is string))
        {
            _nextBubble = Boo.Lang.Runtime.RuntimeServices.Coerce(_nextBubble, typeof(string));
        }
        GUInextBubble = (string) _nextBubble;
    }

    public virtual void Main()
    {
    }

    public GUI_CurrentBubble()
    {
    }
}
