// Stand-in for the native dialog plug-in's DialogManager, which no registry serves here: called
// members only. A dialog prints its text and waits for the answer the host gives through Answer:
// the decide button answers true, the cancel button false; a submit dialog has one button.
using System;

public class DialogManager : Singleton<DialogManager>
{
    string decide = "OK", cancel = "Cancel", close = "OK";
    Action<bool> waiting;
    bool submit;

    /// <summary>The dialog on show, or null.</summary>
    public string shown { get; private set; }

    public void SetLabel(string decide, string cancel, string close)
    {
        this.decide = decide;
        this.cancel = cancel;
        this.close = close;
    }

    public void ShowSubmitDialog(string message, Action<bool> del)
    {
        Open(message + " [" + close + "]", del, true);
    }

    public void ShowSelectDialog(string message, string title, Action<bool> del)
    {
        Open(title + ": " + message + " [yes: " + decide + "] [no: " + cancel + "]", del, false);
    }

    void Open(string text, Action<bool> del, bool submit)
    {
        shown = text;
        waiting = del;
        this.submit = submit;
        Console.WriteLine("[Dialog] " + text);
    }

    /// <summary>The player presses a button; a submit dialog's only button answers true.</summary>
    public void Answer(bool yes)
    {
        Action<bool> del = waiting;
        shown = null;
        waiting = null;
        del(yes || submit);
    }
}
