/*
 * Pairs a grid item's kind with its model; as a struct it is copied by value.
 */
using UnityEngine;
using Core.MVC;

public struct GridItemInfo
{
	public GridItemType type;
    public Model ItemModel;
}
