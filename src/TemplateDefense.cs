/*
 * Room template with three extra integer fields: seekRadius, shape and height.
 */
using UnityEngine;

public class TemplateDefense : TemplateRoom
{
	public int seekRadius;

	public int shape;

	public int height;
}
