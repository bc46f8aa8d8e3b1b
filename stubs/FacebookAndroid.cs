// Plain stand-in for the Facebook Android plugin (share dialog; not rebuilt, no network): it prints the dialog.
using System.Collections.Generic;
using UnityEngine;

public static class FacebookAndroid
{
    public static void init(bool printDebugLog) { }

    public static void showDialog(string method, Dictionary<string, string> fields)
    {
        Debug.Log("Facebook: dialog " + method);
        foreach (var f in fields) Debug.Log($"  {f.Key}: {f.Value}");
    }
}
