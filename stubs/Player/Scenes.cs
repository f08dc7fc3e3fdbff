// The stand-in player's scene table: the root objects each scene starts with. There are no scene
// files; the first scene holds the game's start script.
using UnityEngine;

public static class Scenes
{
    public const string First = "SceneBattlePre";

    public static void Build(string name)
    {
        switch (name)
        {
            case "SceneBattlePre":
                new GameObject("GameStart").AddComponent<GameStart>();
                break;
        }
    }
}
