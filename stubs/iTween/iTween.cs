// Small working replacement of iTween for this project: Hash, MoveTo and MoveBy move an object evenly over frames,
// in scaled time, then call the method named by "oncomplete" on it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from;
    Vector3 to;
    float time;
    float elapsed;
    string oncomplete;

    /// <summary>
    /// Pairs of key and value.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>
    /// Moves to "x", "y" and "z"; a missing one stays.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 now = target.transform.position;
        Launch(target, new Vector3(Get(args, "x", now.x), Get(args, "y", now.y), Get(args, "z", now.z)), args);
    }

    /// <summary>
    /// Moves by "x", "y" and "z"; a missing one is 0.
    /// </summary>
    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, target.transform.position + new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0)), args);
    }

    static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static void Launch(GameObject target, Vector3 to, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = to;
        tween.time = Get(args, "time", 1);
        tween.oncomplete = args["oncomplete"] as string;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        transform.position = Vector3.Lerp(from, to, time > 0 ? elapsed / time : 1);
        if (elapsed < time) return;
        Destroy(this);
        if (oncomplete != null) gameObject.SendMessage(oncomplete);
    }
}
