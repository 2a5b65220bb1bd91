// Stand-in for the Spine runtime's SkeletonAnimation component: nothing is drawn; it keeps the
// animation set on each track (state.SetAnimation) and the loop field, so they can be read.
using System.Collections.Generic;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	public bool loop;
	Spine.AnimationState _state;

	// Each skeleton has its own state; a copy made by Instantiate starts with none set.
	public Spine.AnimationState state
	{
		get
		{
			if (_state == null || !ReferenceEquals(_state.owner, this)) _state = new Spine.AnimationState(this);
			return _state;
		}
	}
}

namespace Spine
{
	public class TrackEntry
	{
		public readonly int TrackIndex;
		public readonly string AnimationName;
		public readonly bool Loop;
		public TrackEntry(int track, string name, bool loop) { TrackIndex = track; AnimationName = name; Loop = loop; }
	}

	public class AnimationState
	{
		internal readonly object owner;
		readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

		internal AnimationState(object owner) { this.owner = owner; }

		// Replaces whatever plays on the track.
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = new TrackEntry(trackIndex, animationName, loop);
			tracks[trackIndex] = entry;
			return entry;
		}

		// The entry now on the track, or null.
		public TrackEntry GetCurrent(int trackIndex)
		{
			TrackEntry entry;
			return tracks.TryGetValue(trackIndex, out entry) ? entry : null;
		}
	}
}
