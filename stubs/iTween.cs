// A small working replacement for the iTween tweening library, written from the game's calls and
// holding only those: one full-screen black camera fade at a time (CameraFadeAdd, CameraFadeTo,
// CameraFadeFrom, CameraFadeDestroy) and ScaleBy with delay, easeType and loopType pingPong. Tweens
// run on scaled time. It is not the library itself.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    static GameObject fade;

    Action<float> apply;
    float delay, time = 1f, elapsed;
    bool pingPong, easeInOutExpo;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Adds the full-screen overlay, transparent, unless one is there already.</summary>
    public static GameObject CameraFadeAdd()
    {
        if (fade) return fade;
        fade = new GameObject("CameraFade");
        fade.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        return fade;
    }

    /// <summary>Moves the overlay's alpha from where it is to amount over time seconds.</summary>
    public static void CameraFadeTo(float amount, float time)
    {
        if (!fade) return;
        FadeAlpha(fade.GetComponent<Image>().color.a, amount, time);
    }

    /// <summary>Sets the overlay's alpha to amount at once, then moves it back to where it was.</summary>
    public static void CameraFadeFrom(float amount, float time)
    {
        if (!fade) return;
        FadeAlpha(amount, fade.GetComponent<Image>().color.a, time);
    }

    static void FadeAlpha(float from, float to, float time)
    {
        Image image = fade.GetComponent<Image>();
        iTween running = fade.GetComponent<iTween>();
        if (running) Destroy(running);
        iTween tween = fade.AddComponent<iTween>();
        tween.time = time;
        tween.apply = t => image.color = new Color(0, 0, 0, from + (to - from) * t);
        tween.apply(0);
    }

    public static void CameraFadeDestroy()
    {
        if (fade) Destroy(fade);
    }

    /// <summary>Scales target by the x, y and z factors and, with loopType pingPong, back again, forever.</summary>
    public static void ScaleBy(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Vector3 start = t.localScale;
        Vector3 end = new Vector3(start.x * Factor(args, "x"), start.y * Factor(args, "y"), start.z * Factor(args, "z"));
        iTween tween = target.AddComponent<iTween>();
        tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.pingPong = (args["loopType"] as string) == "pingPong";
        tween.easeInOutExpo = (args["easeType"] as string) == "easeInOutExpo";
        tween.apply = k => t.localScale = start + (end - start) * k;
    }

    static float Factor(Hashtable args, string axis) => args.ContainsKey(axis) ? Convert.ToSingle(args[axis]) : 1f;

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float t = time > 0 ? (elapsed - delay) / time : 1f;
        if (pingPong)
        {
            t %= 2f;
            if (t > 1f) t = 2f - t;
        }
        else if (t >= 1f)
        {
            apply(1f);
            Destroy(this);
            return;
        }
        apply(easeInOutExpo ? EaseInOutExpo(t) : t);
    }

    static float EaseInOutExpo(float t)
    {
        if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
        t *= 2f;
        return t < 1f ? 0.5f * (float)Math.Pow(2, 10 * (t - 1)) : 0.5f * (2f - (float)Math.Pow(2, -10 * (t - 1)));
    }
}
