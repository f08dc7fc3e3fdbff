/*
 * Spine attachment kinds, lowercase as listed, numbered 0 to 3.
 */
namespace Spine
{
	public enum AttachmentType
	{
		region, boundingbox, mesh, skinnedmesh
	}
}
