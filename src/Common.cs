/*
 * Shared helpers: a bounds union over an object's child colliders, a curve join for animation
 * switching, a per-type static instance holder, and a weighted random pick whose weights shrink
 * with each pick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Common
{
	//获取物体的包围盒
    public static Bounds GetAllBounds(GameObject obj)
    {

        Collider[] cols = obj.GetComponentsInChildren<Collider>();
        // The union is seeded with one child collider's bounds rather than an empty box, so the
        // origin is not pulled into the result.
        Bounds bounds = obj.GetComponentInChildren<Collider>().bounds;
        foreach (Collider col in cols)
        {
            bounds.Encapsulate(col.bounds);
        }
        return bounds;
    }
    //合并曲线，接到c1后面，用于动画切换
    public static AnimationCurve MergeCurve(float fStartTime,AnimationCurve c1, AnimationCurve c2)
    {
        AnimationCurve c = new AnimationCurve();
        // Example: c1 keys at 0 and 2 with fStartTime 1 land at 1 and 3, and c2 keys at 0 and 1
        // land at 3 and 4; only time and value are copied.
        float offset = c1.keys[c1.keys.Length-1].time + fStartTime;
        foreach (Keyframe key in c1.keys)
        {
            Keyframe key1 = new Keyframe(key.time + fStartTime, key.value);
            c.AddKey(key1);
        }
        foreach (Keyframe key in c2.keys)
        {
            Keyframe key1 = new Keyframe(key.time + offset, key.value);
            c.AddKey(key1);
        }
        return c;
    }
	//单例模式,继承monobehavior，在Monobehavior中所有类都可以设置或获取
    public class SingleMono<T> : MonoBehaviour
    {
        /// <summary>
        /// Each closed type SingleMono&lt;T&gt; has its own static field, so there is one instance
        /// per T; GetInstance returns default until SetInstance is called.
        /// </summary>
        static T _Instance;
        public static void SetInstance(T t)
        {
            _Instance = t;
        }
        public static T GetInstance()
        {
            return _Instance;
        }
    }
    //不放回随机
    public class RandomByCount
    {
        float _TotalWeight = 0;
        Dictionary<int, int> _WeightList = new Dictionary<int, int>();
        public void AddValue(int obj, int f)
        {
            _WeightList[obj] = f;
        }
        public void AddValue(int f)
        {
            // Keys become 0, 1, 2 and so on when only this overload is used.
            _WeightList[_WeightList.Count] = f;
        }
        public int DoRandom()
        {
            float[] weightArray = new float[_WeightList.Count];
            int[] keyArray = new int[_WeightList.Count];
            _TotalWeight = 0;
            foreach (KeyValuePair<int, int> p in _WeightList)
            {
                _TotalWeight += p.Value;
            }
            float f = 0;
            int index = 0;
            foreach (KeyValuePair<int, int> p in _WeightList)
            {
                // Builds cumulative shares: weights 2 and 2 give 0.5 and 1.0, so a roll of 0.3
                // picks the first key and lowers its weight to 1.
                weightArray[index] = p.Value / _TotalWeight + f;
                keyArray[index] = p.Key;
                f = weightArray[index];
                index++;
            }
            float fRandom = UnityEngine.Random.Range(0, 1f);
            int pick;

            for (int i = 0; i < weightArray.Length; i++)
            {
                if (weightArray[i] > fRandom)
                {
                    pick = keyArray[i];
                    // Takes one from the chosen weight, so repeated picks drain it.
                    _WeightList[pick]--;
                    return pick;
                }
            }
            // Reached when no cumulative share exceeds the roll, for example when no weights were
            // added.
            return -1;
        }
    }
}
