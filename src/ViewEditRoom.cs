/*
 * View of a room in the building editor. Init creates a white Diffuse material, places the room at
 * its model's grid point and binds three editor events. UpdateGridPos moves the room and tints
 * every mesh red or white, DestroyBuilding destroys the object, and OnDestroy disposes of the
 * material and its copies. The static helpers convert between world positions and grid cells, with
 * an x offset of 27.
 */
using Core.MVC;
using UnityEngine;

public class ViewEditRoom : View
{
    #region Fields

    public const int OFFSET_X = 27;
    public const int OFFSET_Y = 0;
    
    public const int GRID_SIZE = 1;
	public Material mat;
    #endregion

    #region MonoBehaviour
    public override void Init(Core.MVC.Model model)
    {
	    // Each room creates its own material, which each of its renderers copies.
	    mat = new Material(Shader.Find("Diffuse"));
	    mat.color = Color.white;
        base.Init(model);

        this.transform.position = (model as ModelEditRoom).PointToPos();

        BindModel(EditBuildingEvents.UpdateGridPos, UpdateGridPos);
        BindModel(EditBuildingEvents.SelectBuiding, SelectBuilding);
        BindModel(EditBuildingEvents.DestroyBuilding, DestroyBuilding);
    }

    private void DestroyBuilding(object[] objs)
    {
        Destroy(gameObject);
    }

	protected override void OnDestroy()
	{
		// The copies and the material were made here, so they go with the room.
		foreach (MeshRenderer renderer in GetComponentsInChildren<MeshRenderer>())
			if (renderer.sharedMaterial != null && renderer.sharedMaterial.shader == mat.shader)
				Destroy(renderer.sharedMaterial);
		Destroy(mat);
		mat = null;
		base.OnDestroy();
	}

    private void SelectBuilding(object[] objs)
    {

    }

    private void UpdateGridPos(object[] objs)
    {
	    this.transform.position = ((ModelEditRoom) (this._myModel)).PointToPos();

	    // objs[0] must hold a bool that says whether the spot can be chosen, and mat must already
	    // exist from Init.
	    bool canChoose = (bool)objs[0];

		// Every renderer is swapped onto its own copy of the material with its texture kept, so
		// the colour changes tint each of them.
		MeshRenderer[] renderers = this.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < renderers.Length; i++)
	    {
		    if (renderers[i].sharedMaterial == null)
		    {
			    continue;
		    }
		    Texture texture = renderers[i].sharedMaterial.mainTexture;
			if (renderers[i].sharedMaterial.shader != mat.shader)
				renderers[i].sharedMaterial = new Material(mat);
		    if (!canChoose)
		    {
				renderers[i].sharedMaterial.color = Color.red;
		    }
		    else
			{
				renderers[i].sharedMaterial.color = Color.white;
		    }
			// The texture read before the swap is put back, because the copy takes mat's texture.
			renderers[i].sharedMaterial.mainTexture = texture;
	    }
    }

    #endregion
    public static Vector2i WorldPosToGridPos(Vector3 vec)
    {
        // The int cast truncates toward zero: (30.7, 4.2) gives (3, 4), and x 26.5 also gives
        // column 0.
        return new Vector2i((int)((vec.x - OFFSET_X) / GRID_SIZE), (int)((vec.y ) / GRID_SIZE));
    }

    public static Vector2i DeltaPosToGridDeltaPos(Vector3 vec)
    {
        return new Vector2i((int)(vec.x / GRID_SIZE), (int)(vec.y / GRID_SIZE));
    }

    public static Vector3 PointToPos(int gridX,int gridY)
    {
        return new Vector3(gridX * GRID_SIZE + OFFSET_X, gridY * GRID_SIZE);
    }
}
