// Stand-in for the iTween library: ShakeScale and ScaleTo as a component that runs in Update,
// linear and in real time, then sends "oncomplete" to "oncompletetarget".
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    bool shake;
    Vector3 start;
    float elapsed;
    int frame;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Ends every tween.</summary>
    public static void Stop()
    {
        foreach (GameObject go in Engine.objects.ToList())
            foreach (iTween tween in go.GetComponents<iTween>())
                Destroy(tween);
    }

    public static void ShakeScale(GameObject target, Hashtable args) => Launch(target, args, true);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, false);

    static void Launch(GameObject target, Hashtable args, bool shake)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.shake = shake;
        tween.start = target.transform.localScale;
    }

    float Get(string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    void Update()
    {
        elapsed += Time.deltaTime;
        // Progress is linear and any easetype is ignored, whereas iTween eases by default
        // (easeOutExpo).
        float k = (elapsed - Get("delay", 0f)) / Get("time", 1f);
        if (k < 0f)
            return;
        k = Math.Min(k, 1f);
        if (shake)
        {
            // Alternates around the start scale with a shrinking amount, and ends on it.
            float amount = (1f - k) * (frame++ % 2 == 0 ? 1f : -1f);
            transform.localScale = new Vector3(start.x + Get("x", 0f) * amount, start.y + Get("y", 0f) * amount, start.z);
        }
        else
            transform.localScale = new Vector3(start.x + (Get("x", start.x) - start.x) * k, start.y + (Get("y", start.y) - start.y) * k, start.z);
        if (k < 1f)
            return;
        Destroy(this);
        if (args["oncomplete"] is string method)
            ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(method);
    }
}
