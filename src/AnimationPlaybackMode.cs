/*
 * Lists four playback modes a caller can pick for an animation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace PowerHour
{
	public enum AnimationPlaybackMode
	{
		All,
		Celebrate,
		Wave,
		Stand,
	};
}
