// The stand-in player's scene table: the root objects each scene starts with. There are no scene
// files; the first scene holds the game's start script.
using UnityEngine;

public static class Scenes
{
    public const string First = "SceneBattlePre";

    /// <summary>The battle scenes' camera, ground and battle manager object with the input handler (the caller adds its manager and switches it on).</summary>
    static GameObject Battlefield()
    {
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(50, 12, -30);
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraControl>();

        GameObject ground = new GameObject("Ground");
        ground.layer = 13;
        BoxCollider box = ground.AddComponent<BoxCollider>();
        box.center = new Vector3(50, -0.5f, 0);
        box.size = new Vector3(200, 1, 10);

        GameObject manager = new GameObject("BattleManager");
        manager.SetActive(false);
        IndicatorManager indicators = manager.AddComponent<IndicatorManager>();
        indicators.rangeIndicator = ((GameObject)Resources.Load("Indicator/Prefab/RangeIndicator")).transform;
        indicators.rangeIndicatorCone = ((GameObject)Resources.Load("Indicator/Prefab/RangeIndicatorCone")).transform;
        indicators.rangeIndicatorRect = ((GameObject)Resources.Load("Indicator/Prefab/RangeIndicatorRect")).transform;
        manager.AddComponent<ObjectShake>();
        manager.AddComponent<ManagerInput>();
        return manager;
    }

    public static void Build(string name)
    {
        switch (name)
        {
            case "SceneBattlePre":
                new GameObject("GameStart").AddComponent<GameStart>();
                break;
            case "SceneBattlefield":
                GameObject battle = Battlefield();
                battle.AddComponent<ManagerBattlefield>();
                battle.SetActive(true);
                break;
            case "ScenePreview":
                GameObject preview = Battlefield();
                preview.AddComponent<ManagerBattlefield>();
                preview.AddComponent<PreviewManager>();
                preview.AddComponent<TextManager>();
                preview.SetActive(true);
                break;
            case "SceneCastleEdit":
                GameObject cam = new GameObject("Main Camera");
                cam.tag = "MainCamera";
                cam.transform.position = new Vector3(50, 12, -30);
                cam.AddComponent<Camera>();
                new GameObject("CastleEdit").AddComponent<ManagerCastleEdit>();
                break;
            case "SceneActivity":
                GameObject activity = Battlefield();
                activity.AddComponent<ManagerActivity>();
                activity.SetActive(true);
                break;
        }
    }
}
