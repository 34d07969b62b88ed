// Stand-in for the UniClipboard plug-in, which no registry serves here: the phone's clipboard,
// kept in memory and printed.
using System;

public class UniClipboard
{
    public static string text { get; private set; }

    public static void SetText(string str)
    {
        text = str;
        Console.WriteLine("[Clipboard] " + str);
    }
}
