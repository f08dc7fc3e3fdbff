/// <summary>
/// Enums naming edit, building, block and castle events and the building kinds; BuildingTypes and
/// BlockEvents set their first member to 0 explicitly.
/// </summary>
public enum EditEvents
{
	CreateBuilding,
	CreateGrid,
	SaveResult,
	
	CameraMove,
}

public enum BuildingEvents
{
	Collapse,
}

public enum EditBuildingEvents
{
	Collapse,
	SelectBuiding,
	UpdateGridPos,
	DestroyBuilding,
}

public enum BuildingTypes
{
	RoomNormal = 0,
	RoomCore,
	Defense,
	Abstacle,
	Military,
}

internal enum BlockEvents
{
	GetAttack = 0,
	BeDestory,
	Collapse,
	BeFrozen,
}

public enum CastleEvent
{
	CoreDestory,
}
