/*
 * Applies a timeline to a skeleton between two times, collecting fired events, with an alpha
 * weight.
 */
using System.Collections.Generic;

namespace Spine
{
	public interface Timeline
	{
		void Apply (Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha);
	}
}
