// Small working replacement of the iTween tween library: MoveBy and RotateBy along x over 1 second,
// with the eases and the pingPong loop that the samples ask for.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, by;
    bool rotate, pingPong;
    string ease;
    float delay, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveBy(GameObject target, Hashtable args) => Add(target, args, false, 1);

    // "x" counts whole turns for a rotation.
    public static void RotateBy(GameObject target, Hashtable args) => Add(target, args, true, 360);

    static void Add(GameObject target, Hashtable args, bool rotate, float unit)
    {
        var tween = target.AddComponent<iTween>();
        tween.rotate = rotate;
        tween.from = rotate ? target.transform.eulerAngles : target.transform.position;
        // Only "x" is read and every tween lasts one second; iTween also takes y, z and a "time"
        // argument.
        tween.by = new Vector3(Convert.ToSingle(args["x"]) * unit, 0, 0);
        tween.ease = (string)args["easeType"];
        tween.pingPong = (string)args["loopType"] == "pingPong";
        tween.delay = Convert.ToSingle(args["delay"]);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Max(elapsed - delay, 0);
        t = pingPong ? 1 - Math.Abs(t % 2 - 1) : Math.Min(t, 1);
        // Every ease but easeInOutBack runs as easeInOutExpo here, unlike iTween's separate eases.
        var value = from + by * (ease == "easeInOutBack" ? Back(t) : Expo(t));
        if (rotate) transform.eulerAngles = value;
        else transform.position = value;
    }

    static float Expo(float t) =>
        t <= 0 ? 0 : t >= 1 ? 1 : t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, 10 - 20 * t)) / 2;

    static float Back(float t)
    {
        const float c = 1.70158f * 1.525f;
        float u = 2 * t - (t < 0.5f ? 0 : 2);
        return t < 0.5f ? u * u * ((c + 1) * u - c) / 2 : (u * u * ((c + 1) * u + c) + 2) / 2;
    }
}
