// Stand-in for the Spine runtime (Spine, Spine.Unity): skeletons hold placeholder data set by the
// host (animation names, lengths and event names, skins with attachments per slot). Playing an
// animation runs for its length (1 s if the data doesn't list it), raises its events, then Complete
// (again and again when looped). Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class ExposedList<T>
	{
		public T[] Items = new T[0];
		/// <summary>
		/// Items is exactly Count long here and grows by one per Add; in Spine, Items is the
		/// backing array and may be longer than Count.
		/// </summary>
		public int Count { get { return Items.Length; } }
		public void Add(T item) { Array.Resize(ref Items, Items.Length + 1); Items[Items.Length - 1] = item; }
	}

	public class Attachment
	{
		public string Name;
		public Attachment(string name) { Name = name; }
		public override string ToString() { return Name; }
	}

	public class Skin
	{
		public string Name;
		// (slot, name) -> attachment: adding under the same key replaces it.
		readonly List<KeyValuePair<(int, string), Attachment>> attachments = new List<KeyValuePair<(int, string), Attachment>>();
		public Skin(string name) { Name = name; }
		public void AddAttachment(int slotIndex, string name, Attachment attachment)
		{
			attachments.RemoveAll(a => a.Key == (slotIndex, name));
			attachments.Add(new KeyValuePair<(int, string), Attachment>((slotIndex, name), attachment));
		}
		public void FindAttachmentsForSlot(int slotIndex, List<Attachment> found)
		{
			foreach (var a in attachments) if (a.Key.Item1 == slotIndex) found.Add(a.Value);
		}
		public override string ToString() { return Name; }
	}

	// Placeholder animation: its length and the events it raises (each at its time).
	public class AnimationData
	{
		public string Name;
		public float Duration = 1f;
		public KeyValuePair<float, string>[] Events = new KeyValuePair<float, string>[0];
	}

	public class SkeletonData
	{
		public ExposedList<Skin> Skins = new ExposedList<Skin>();
		public List<AnimationData> Animations = new List<AnimationData>();
		public AnimationData FindAnimation(string name)
		{
			// An unknown name gives a new 1 s animation with no events here; Spine's FindAnimation
			// gives null, and its SetAnimation throws for an unknown name.
			return Animations.Find(a => a.Name == name) ?? new AnimationData { Name = name };
		}
	}

	public class Skeleton
	{
		public SkeletonData Data { get; }
		public Skin Skin { get; private set; }
		public bool flipX;
		public float r = 1, g = 1, b = 1, a = 1;
		public Skeleton(SkeletonData data) { Data = data; }
		public void SetSkin(Skin newSkin) { Skin = newSkin; }
		/// <summary>
		/// Empty in this stub; Spine resets the bones and slots to the setup pose.
		/// </summary>
		public void SetToSetupPose() { }
	}

	public class Event
	{
		public string Name;
		public Event(string name) { Name = name; }
		public override string ToString() { return Name; }
	}

	public class TrackEntry
	{
		public AnimationData Animation;
		public bool Loop;
		public float Time;
		public int LoopCount;
	}

	public class AnimationState
	{
		public delegate void StartEndDelegate(AnimationState state, int trackIndex);
		public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);
		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
		public event StartEndDelegate Start;
		public event EventDelegate Event;
		public event CompleteDelegate Complete;

		internal Func<SkeletonData> data;
		readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			var t = new TrackEntry { Animation = data().FindAnimation(animationName), Loop = loop };
			tracks[trackIndex] = t;
			Start?.Invoke(this, trackIndex);
			return t;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			TrackEntry t;
			return tracks.TryGetValue(trackIndex, out t) ? t : null;
		}

		internal void Update(float delta)
		{
			foreach (var kv in new List<KeyValuePair<int, TrackEntry>>(tracks))
			{
				var t = kv.Value;
				if (t.Animation == null || !t.Loop && t.LoopCount > 0) continue;
				float before = t.Time;
				t.Time += delta;
				foreach (var e in t.Animation.Events)
					if (e.Key >= before && e.Key < t.Time && tracks[kv.Key] == t) Event?.Invoke(this, kv.Key, new Event(e.Value));
				if (t.Time < t.Animation.Duration || tracks[kv.Key] != t) continue;
				t.LoopCount++;
				if (t.Loop) t.Time -= t.Animation.Duration;
				Complete?.Invoke(this, kv.Key, t.LoopCount);
			}
		}

		public override string ToString()
		{
			var t = GetCurrent(0);
			return t == null ? "<none>" : t.Animation.Name;
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonDataAsset : ScriptableObject
	{
		public SkeletonData data = new SkeletonData();
		public void Reset() { }
		public SkeletonData GetSkeletonData(bool quiet) { return data; }
	}

	public class SkeletonAnimation : MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;
		public string startingAnimation;
		public bool startingLoop;
		public float timeScale = 1f;
		[NonSerialized] Skeleton _skeleton;
		[NonSerialized] Spine.AnimationState _state;

		public Skeleton skeleton { get { if (_skeleton == null) Initialize(true); return _skeleton; } }
		public Spine.AnimationState state
		{
			get
			{
				if (_state == null)
				{
					_state = new Spine.AnimationState { data = () => skeleton.Data };
					if (!string.IsNullOrEmpty(startingAnimation)) _state.SetAnimation(0, startingAnimation, startingLoop);
				}
				return _state;
			}
		}
		public string AnimationName { get { var t = state.GetCurrent(0); return t == null ? null : t.Animation.Name; } }

		public void Initialize(bool overwrite)
		{
			if (_skeleton != null && !overwrite) return;
			_skeleton = new Skeleton(skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : new SkeletonData());
		}

		void Update() { state.Update(Time.deltaTime * timeScale); }
	}

	public class SkeletonGhost : MonoBehaviour { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SpineSlotAttribute : Attribute { }
}

