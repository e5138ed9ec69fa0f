// Stand-in for the NativeShare plug-in (the system share sheet): prints what would be shared and
// calls back with an unknown result, as nobody picks a target here.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class NativeShare
{
    public enum ShareResult { Unknown }

    public delegate void ShareResultCallback(ShareResult result, string shareTarget);

    readonly List<string> files = new List<string>();
    string subject, text;
    ShareResultCallback callback;

    /// <summary>Throws when no file is at the path.</summary>
    public NativeShare AddFile(string filePath)
    {
        if (!File.Exists(filePath)) throw new FileNotFoundException("no file to share", filePath);
        files.Add(filePath);
        return this;
    }

    public NativeShare SetSubject(string subject)
    {
        this.subject = subject;
        return this;
    }

    public NativeShare SetText(string text)
    {
        this.text = text;
        return this;
    }

    public NativeShare SetCallback(ShareResultCallback callback)
    {
        this.callback = callback;
        return this;
    }

    public void Share()
    {
        Debug.Log("Share: " + subject + " | " + text + " | files: " + string.Join(", ", files));
        callback?.Invoke(ShareResult.Unknown, null);
    }
}
