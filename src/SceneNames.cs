/*
 * Scene identifiers numbered 0 to 5 in listed order.
 */
using UnityEngine;

public enum SceneNames
{
    SceneBattlePre,
    SceneBattlefield,
    SceneCastleEdit,
    SceneLevel,
    ScenePreview,
	SceneActivity,
}
