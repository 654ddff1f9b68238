// Stand-in for the Spine runtime (spine-csharp and spine-unity): skeleton data is a list of named animations
// with their durations; an animation state keeps each track's animation and its queue, which follow in time.
using System.Collections.Generic;
using System.Linq;

namespace Spine
{
	public class Animation
	{
		public string name;
		public float duration;
		public Animation(string name, float duration) { this.name = name; this.duration = duration; }
	}

	public class SkeletonData
	{
		public readonly List<Animation> animations = new List<Animation>();
		public Animation FindAnimation(string animationName) { return animations.FirstOrDefault(a => a.name == animationName); }
	}

	public class Skeleton
	{
		public readonly SkeletonData data;
		public string skin { get; private set; }
		public Skeleton(SkeletonData data) { this.data = data; }
		/// <summary>
		/// Only stores the name; Spine's SetSkin looks the skin up in the skeleton data and throws
		/// when no skin has that name.
		/// </summary>
		public void SetSkin(string skinName) { skin = skinName; }
	}

	public class TrackEntry
	{
		public Animation Animation { get; internal set; }
		public bool Loop { get; internal set; }
		public float Delay { get; internal set; }
		public float TrackTime { get; internal set; }
	}

	public class AnimationState
	{
		readonly SkeletonData data;
		readonly Dictionary<int, TrackEntry> current = new Dictionary<int, TrackEntry>();
		readonly Dictionary<int, List<TrackEntry>> queued = new Dictionary<int, List<TrackEntry>>();

		public AnimationState(SkeletonData data) { this.data = data; }

		Animation find(string animationName)
		{
			Animation a = data.FindAnimation(animationName);
			if (a == null)
				throw new System.ArgumentException("Animation not found: " + animationName, "animationName");
			return a;
		}

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry e = new TrackEntry { Animation = find(animationName), Loop = loop };
			current[trackIndex] = e;
			queued[trackIndex] = new List<TrackEntry>();
			return e;
		}

		/// <summary>Queues an animation after the track's last one; a delay of 0 or less counts from that one's end.</summary>
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry last = GetCurrent(trackIndex);
			List<TrackEntry> queue;
			if (!queued.TryGetValue(trackIndex, out queue))
				queued[trackIndex] = queue = new List<TrackEntry>();
			if (queue.Count > 0)
				last = queue[queue.Count - 1];
			TrackEntry e = new TrackEntry { Animation = find(animationName), Loop = loop };
			e.Delay = last == null ? 0f : delay <= 0f ? System.Math.Max(0f, last.Animation.duration + delay) : delay;
			if (last == null)
				current[trackIndex] = e;
			else
				queue.Add(e);
			return e;
		}

		public void ClearTrack(int trackIndex)
		{
			current.Remove(trackIndex);
			queued.Remove(trackIndex);
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			TrackEntry e;
			return current.TryGetValue(trackIndex, out e) ? e : null;
		}

		/// <summary>
		/// Only advances time and starts queued entries; Spine's AnimationState also mixes between
		/// animations and fires events.
		/// </summary>
		public void Update(float delta)
		{
			foreach (int track in current.Keys.ToArray())
			{
				TrackEntry e = current[track];
				e.TrackTime += delta;
				List<TrackEntry> queue;
				while (queued.TryGetValue(track, out queue) && queue.Count > 0 && e.TrackTime >= queue[0].Delay)
				{
					TrackEntry next = queue[0];
					queue.RemoveAt(0);
					next.TrackTime = e.TrackTime - next.Delay;
					current[track] = e = next;
				}
			}
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonDataAsset : UnityEngine.ScriptableObject
	{
		/// <summary>The animations the skeleton was exported with.</summary>
		public Animation[] animations = new Animation[0];
		SkeletonData _data;

		/// <summary>
		/// Builds the data from the listed animations only; spine-unity's asset reads it from the
		/// exported skeleton file.
		/// </summary>
		public SkeletonData GetSkeletonData(bool quiet)
		{
			if (_data == null)
			{
				_data = new SkeletonData();
				_data.animations.AddRange(animations);
			}
			return _data;
		}
	}

	public class SkeletonAnimation : UnityEngine.MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;
		AnimationState _state;
		Skeleton _skeleton;

		public AnimationState state { get { initialize(); return _state; } }
		public Skeleton skeleton { get { initialize(); return _skeleton; } }

		void initialize()
		{
			if (_state != null)
				return;
			SkeletonData data = skeletonDataAsset == null ? new SkeletonData() : skeletonDataAsset.GetSkeletonData(false);
			_state = new AnimationState(data);
			_skeleton = new Skeleton(data);
		}

		void Update()
		{
			state.Update(UnityEngine.Time.deltaTime);
		}
	}
}
