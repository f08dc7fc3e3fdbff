// Stand-in for the MiniJSON class that comes with the ShareSDK plugin: it hands on to System.Text.Json.
public static class MiniJSON
{
    public static string jsonEncode(object json)
    {
        return System.Text.Json.JsonSerializer.Serialize(json);
    }
}
