// The start: plays the Unity player's part. Builds the levels and prefabs, loads the intro, then runs the
// commands typed on standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    const string Help = "commands: frames N | press NAME | hold NAME VALUE | set OBJECT VALUE | send OBJECT METHOD [ARG] | show";

    /// <summary>
    /// The QuitRequested check comes before each read, so a command that quits the game ends the
    /// loop without waiting for more input.
    /// </summary>
    static void Main()
    {
        Levels.Register();
        Engine.LoadLevel(0);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so runs of spaces are allowed and a blank line gives no
            // words and is skipped.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Run returns false for an unknown command or a wrong argument count or format, and
            // the help line is printed.
            if (words.Length > 0 && !Run(words)) Console.WriteLine(Help);
        }
    }

    static bool Run(string[] words)
    {
        switch (words[0])
        {
            // A count of zero or less runs no frames; the loop also stops early as soon as the
            // game asks to quit.
            case "frames" when words.Length == 2 && int.TryParse(words[1], out int count):
                for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Frame();
                return true;
            case "press" when words.Length == 2:
                Engine.Press(words[1]);
                return true;
            // The invariant culture makes "0.5" parse the same whatever the machine's locale is.
            case "hold" when words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value):
                Engine.Hold(words[1], value);
                return true;
            case "set" when words.Length == 3:
                // Find returns null for a missing or inactive object; Set then returns false and
                // the help line is printed.
                return Set(GameObject.Find(words[1]), words[2]);
            case "send" when words.Length == 3 || words.Length == 4:
                var target = GameObject.Find(words[1]);
                if (target == null) Console.WriteLine("no active object " + words[1]);
                else if (words.Length == 3) target.BroadcastMessage(words[2]);
                else target.BroadcastMessage(words[2], int.TryParse(words[3], out int number) ? number : words[3]);
                return true;
            case "show" when words.Length == 1:
                Show();
                return true;
        }
        return false;
    }

    // What a user's drag or click does to the widget on the object.
    static bool Set(GameObject target, string value)
    {
        // UISlider derives from UIProgressBar, so sliders are found here too. The bar is tried
        // first; a value that is not a number falls through to the toggle and then the popup
        // checks.
        var slider = target?.GetComponent<UIProgressBar>();
        var toggle = target?.GetComponent<UIToggle>();
        var popup = target?.GetComponent<UIPopupList>();
        // The widget clamps the value, so "1.5" stores 1.
        if (slider != null && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float amount)) slider.value = amount;
        else if (toggle != null && bool.TryParse(value, out bool on)) toggle.value = on;
        else if (popup != null) popup.value = value;
        else return false;
        return true;
    }

    static void Show()
    {
        Console.WriteLine(FormattableString.Invariant($"level {Engine.Level}  timeScale {Time.timeScale}  targetFrameRate {Application.targetFrameRate}  lockCursor {Screen.lockCursor}"));
        // Only objects that are active in the hierarchy are listed, so the children of a hidden
        // panel do not appear.
        foreach (var gameObject in Engine.Objects.Where(o => o.activeInHierarchy)) Console.WriteLine(Describe(gameObject));
        Console.WriteLine("PlayerPrefs: " + string.Join("  ", Engine.Prefs.Select(pair => FormattableString.Invariant($"{pair.Key}={pair.Value}"))));
    }

    static string Describe(GameObject gameObject)
    {
        string path = gameObject.name;
        // Walks up through the parents, giving for example "UI Root/Options/MusicBar".
        for (var parent = gameObject.transform.parent; parent != null; parent = parent.parent) path = parent.gameObject.name + "/" + path;
        string text = path + " " + gameObject.transform.position;
        var label = gameObject.GetComponent<UILabel>();
        var texture = gameObject.GetComponent<UITexture>();
        var bar = gameObject.GetComponent<UIProgressBar>();
        var toggle = gameObject.GetComponent<UIToggle>();
        var popup = gameObject.GetComponent<UIPopupList>();
        var button = gameObject.GetComponent<UIButton>();
        var audio = gameObject.GetComponent<AudioSource>();
        if (label != null) text += $" text \"{label.text}\"";
        // The 0.## format drops trailing zeros: 0.5 prints as "0.5" and 1 prints as "1".
        if (texture != null) text += FormattableString.Invariant($" alpha {texture.alpha:0.##}");
        if (bar != null) text += FormattableString.Invariant($" value {bar.value:0.##}");
        if (toggle != null) text += $" value {toggle.value}";
        if (popup != null) text += $" value \"{popup.value}\"";
        if (button != null) text += $" button {button.state} enabled {button.enabled}";
        if (audio != null) text += FormattableString.Invariant($" volume {audio.volume:0.##} playing {audio.isPlaying}");
        return text;
    }
}
