// Stand-in for the Unity engine: legacy animation of transform curves, and an animator that only keeps its parameters.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) : this(time, value, 0, 0) { }
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	public class AnimationCurve
	{
		List<Keyframe> _Keys = new List<Keyframe>();
		public Keyframe[] keys { get { return _Keys.ToArray(); } }

		// Returns the new key's index, or -1 where a key already stands at that time.
		public int AddKey(Keyframe key)
		{
			int i = 0;
			while (i < _Keys.Count && _Keys[i].time < key.time) i++;
			if (i < _Keys.Count && _Keys[i].time == key.time) return -1;
			_Keys.Insert(i, key);
			return i;
		}
		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			AnimationCurve c = new AnimationCurve();
			c.AddKey(new Keyframe(timeStart, valueStart));
			c.AddKey(new Keyframe(timeEnd, valueEnd));
			return c;
		}
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float slope = timeEnd == timeStart ? 0 : (valueEnd - valueStart) / (timeEnd - timeStart);
			AnimationCurve c = new AnimationCurve();
			c.AddKey(new Keyframe(timeStart, valueStart, slope, slope));
			c.AddKey(new Keyframe(timeEnd, valueEnd, slope, slope));
			return c;
		}
		// Hermite between the keys around the time, held flat before the first and after the last.
		public float Evaluate(float time)
		{
			if (_Keys.Count == 0) return 0;
			if (time <= _Keys[0].time) return _Keys[0].value;
			for (int i = 1; i < _Keys.Count; i++)
			{
				Keyframe a = _Keys[i - 1], b = _Keys[i];
				if (time > b.time) continue;
				float dt = b.time - a.time, s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
				return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent
					+ (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * dt * b.inTangent;
			}
			return _Keys[_Keys.Count - 1].value;
		}
		internal float length { get { return _Keys.Count == 0 ? 0 : _Keys[_Keys.Count - 1].time; } }
	}

	public class AnimationClip : Object
	{
		internal Dictionary<string, AnimationCurve> _Curves = new Dictionary<string, AnimationCurve>();
		public AnimationClip() { name = string.Empty; }
		// Only the object's own transform curves play here.
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			if (relativePath == string.Empty && type == typeof(Transform)) _Curves[propertyName] = curve;
		}
		internal float length
		{
			get
			{
				float l = 0;
				foreach (AnimationCurve c in _Curves.Values) l = Math.Max(l, c.length);
				return l;
			}
		}
	}

	public sealed class Animation : Component
	{
		Dictionary<string, AnimationClip> _Clips = new Dictionary<string, AnimationClip>();
		AnimationClip _Playing;
		float _fTime;

		public bool isPlaying { get { return _Playing != null; } }
		public void AddClip(AnimationClip clip, string newName) { _Clips[newName] = clip; }
		public AnimationClip GetClip(string name)
		{
			AnimationClip c;
			return _Clips.TryGetValue(name, out c) ? c : null;
		}
		public void RemoveClip(string clipName)
		{
			AnimationClip c = GetClip(clipName);
			if (c != null && c == _Playing) _Playing = null;
			_Clips.Remove(clipName);
		}
		public bool Play(string animation)
		{
			_Playing = GetClip(animation);
			_fTime = 0;
			return _Playing != null;
		}
		/// <summary>
		/// Only the clip's localPosition curves move the object; other Transform curves stored by
		/// SetCurve, such as rotation or scale, are ignored here, unlike Unity, which plays them
		/// too.
		/// </summary>
		internal void Sample(float deltaTime)
		{
			if (_Playing == null) return;
			_fTime = Math.Min(_fTime + deltaTime, _Playing.length);
			Vector3 p = transform.localPosition;
			AnimationCurve c;
			if (_Playing._Curves.TryGetValue("localPosition.x", out c)) p.x = c.Evaluate(_fTime);
			if (_Playing._Curves.TryGetValue("localPosition.y", out c)) p.y = c.Evaluate(_fTime);
			if (_Playing._Curves.TryGetValue("localPosition.z", out c)) p.z = c.Evaluate(_fTime);
			transform.localPosition = p;
			if (_fTime >= _Playing.length) _Playing = null;
		}
		internal override Component Copy()
		{
			Animation a = (Animation)base.Copy();
			a._Clips = new Dictionary<string, AnimationClip>(_Clips);
			a._Playing = null;
			return a;
		}
	}

	public struct AnimatorStateInfo
	{
		// With no state machine no state is current, so no name matches.
		public bool IsName(string name) { return false; }
	}

	// Holds its parameters only: the states and their events live in controller assets this stand-in has not.
	public sealed class Animator : Component
	{
		Dictionary<string, bool> _Bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { _Bools[name] = value; }
		public bool GetBool(string name)
		{
			bool v;
			return _Bools.TryGetValue(name, out v) && v;
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
		internal override Component Copy()
		{
			Animator a = (Animator)base.Copy();
			a._Bools = new Dictionary<string, bool>(_Bools);
			return a;
		}
	}
}
