// Small replacement for the NGUI widgets the scripts use, written from their callers; not NGUI. Nothing is drawn:
// a widget holds its value, and its event (a click, a slider moved) is the method the scene names on an object.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

// Not clamped: the intro's fades clamp it themselves.
public class UITexture : MonoBehaviour
{
    public float alpha = 1;
}

public class UIProgressBar : MonoBehaviour
{
    float current = 1;

    // Clamped to 0..1.
    public float value
    {
        get => current;
        set => current = value < 0 ? 0 : value > 1 ? 1 : value;
    }
}

public class UISlider : UIProgressBar
{
}

public class UIToggle : MonoBehaviour
{
    public bool value;
}

public class UIPopupList : MonoBehaviour
{
    public string value = "";
}

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public State state = State.Normal;
}

public class UIButton : UIButtonColor
{
    public void SetState(State state, bool immediate) => this.state = state;
}

// The widget that keyboard and controller navigation has selected.
public class UICamera : MonoBehaviour
{
    public static GameObject selectedObject;
}

public class UIKeyNavigation : MonoBehaviour
{
}
