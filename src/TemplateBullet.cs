using Core.CSV;

/// <summary>
/// Bullet row: prefab under Bullet/Prefab/, speed, damage and two bullet-specific parameters.
/// </summary>
public class TemplateBullet : BaseTemplate
{
	public string id;

	public string prefab;

	public float speed;

	public int damage;

	public int param1;

	public float param2;
}
