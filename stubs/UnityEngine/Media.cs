// Stand-in for Unity's animation, audio and rendering components: clips are a name and a length, playing lasts
// for the clip's length (a looping clip until Stop); renderers only keep their settings.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public float length;
		public bool isLooping;
		/// <summary>Where the clip leaves the object's scale, for a clip that animates it (a show or hide clip).</summary>
		public Vector3? localScaleAtEnd;
		/// <summary>Where the clip leaves the object's local position, for a clip that moves it.</summary>
		public Vector3? localPositionAtEnd;
		/// <summary>Where the clip leaves the scale of the children it names, for a clip that animates them.</summary>
		public Dictionary<string, Vector3> childScalesAtEnd = new Dictionary<string, Vector3>();
		public AnimationClip() { }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public sealed class AudioClip : Object
	{
		public float length;
		public AudioClip() { }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	class Playback
	{
		float _startedAt = -1f;
		internal void Start() { _startedAt = Time.time; }
		internal void Stop() { _startedAt = -1f; }
		internal bool Playing(float length, bool loop)
		{
			return _startedAt >= 0f && (loop || Time.time - _startedAt < length);
		}
	}

	public class Animation : Behaviour
	{
		readonly List<AnimationClip> _clips = new List<AnimationClip>();
		readonly Playback _playback = new Playback();
		AnimationClip _playing;
		public AnimationClip clip;
		public bool playAutomatically = true;

		public void AddClip(AnimationClip c, string newName)
		{
			_clips.RemoveAll(x => x.name == newName);
			if (c.name != newName)
				c = new AnimationClip(newName, c.length) { isLooping = c.isLooping, localScaleAtEnd = c.localScaleAtEnd,
					localPositionAtEnd = c.localPositionAtEnd, childScalesAtEnd = c.childScalesAtEnd };
			_clips.Add(c);
		}
		public AnimationClip GetClip(string n) { return _clips.Find(c => c.name == n); }

		public bool Play() { return play(clip); }
		public bool Play(string n) { return play(GetClip(n)); }
		bool play(AnimationClip c)
		{
			if (c == null)
				return false;
			_playing = c;
			_playback.Start();
			if (c.localScaleAtEnd.HasValue)
				transform.localScale = c.localScaleAtEnd.Value;
			if (c.localPositionAtEnd.HasValue)
				transform.localPosition = c.localPositionAtEnd.Value;
			Vector3 scale;
			foreach (Transform t in transform)
				if (c.childScalesAtEnd.TryGetValue(t.name, out scale))
					t.localScale = scale;
			return true;
		}
		public void Stop() { _playback.Stop(); }
		public void Rewind() { if (isPlaying) _playback.Start(); }
		public bool isPlaying { get { return _playing != null && _playback.Playing(_playing.length, _playing.isLooping); } }
		/// <summary>The clip last played, playing or not.</summary>
		public AnimationClip lastPlayed { get { return _playing; } }
	}

	public class AudioSource : Behaviour
	{
		readonly Playback _playback = new Playback();
		AudioClip _playing;
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;

		public void Play()
		{
			if (clip == null)
				return;
			_playing = clip;
			_playback.Start();
		}
		public void Stop() { _playback.Stop(); }
		public bool isPlaying { get { return _playing != null && _playback.Playing(_playing.length, loop); } }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		readonly Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { _offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 o; return _offsets.TryGetValue(propertyName, out o) ? o : Vector2.zero; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public Rendering.ShadowCastingMode shadowCastingMode;
		public bool receiveShadows;
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public int positionCount;
		public float startWidth, endWidth;
		public bool useWorldSpace = true;
		public bool useLightProbes;
		readonly Dictionary<int, Vector3> _positions = new Dictionary<int, Vector3>();
		public void SetPosition(int index, Vector3 position) { _positions[index] = position; }
		public void SetVertexCount(int count) { positionCount = count; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
