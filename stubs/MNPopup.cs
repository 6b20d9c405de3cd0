// Stand-in for the native popup plugin, not the plugin: Show prints the dialog and makes it the open
// popup; a tap on a button label (from the example) runs that button's action and closes it.
using System;
using System.Collections.Generic;
using System.Linq;

public class MNPopup
{
    public static MNPopup current;
    readonly string title, message;
    readonly List<(string label, Action action)> actions = new List<(string label, Action action)>();
    Action dismissed;

    public MNPopup(string title, string message)
    {
        this.title = title;
        this.message = message;
    }

    public void AddAction(string label, Action action) => actions.Add((label, action));

    public void AddDismissListener(Action listener) => dismissed = listener;

    public void Show()
    {
        current = this;
        Console.WriteLine("popup " + this);
    }

    /// <summary>
    /// Presses the open popup's button with this label; false when there is none.
    /// </summary>
    public static bool Tap(string label)
    {
        MNPopup popup = current;
        Action action = popup?.actions.FirstOrDefault(a => a.label == label).action;
        if (action == null)
        {
            return false;
        }
        current = null;
        action();
        popup.dismissed?.Invoke();
        return true;
    }

    public override string ToString() => title + ": " + message + " [" + string.Join(" | ", actions.Select(a => a.label)) + "]";
}
