/*
 * Edits a castle layout on a 90 by 40 grid and saves it back to the castle map table. _ary maps
 * each cell to the room covering it, while modelRoomList holds every room, with listIndex as its
 * position. A drag runs SelectBuilding, which picks the room under the pointer and records its
 * start cell. Then MoveBuilding offsets and clamps the room and checks the spot with
 * FindSpaveMove, and DragEnd rebuilds _ary and rechecks every room. SaveEnable carries the last
 * placement result and gates EditSave; Init must run before BuildCastle or any edit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Core.MVC;
using Core.CSV;

public class ModelEditCastle : Model
{
    public List<ModelEditRoom> modelRoomList;
    /// <summary>
    /// Occupancy grid: each cell holds the room covering it, or null.
    /// </summary>
    private ModelEditRoom[,] _ary;
    private ModelEditRoom _editingRoom;
    /// <summary>
    /// Grid offset of the current drag relative to startGrid; MoveBuilding acts only when it
    /// changes.
    /// </summary>
    private Vector2i deltaEditingRoom;
    private Vector2i startGrid;
    private Vector2i newGridPos;
    private int _mapId;

    /// <summary>
    /// Result of the last placement check; EditSave writes nothing while it is false.
    /// </summary>
    private bool SaveEnable = true; //是否可以保存                                                                                         

    private TemplateCastleMap mCurCastleMap;

    /// <summary>
    /// Troop entries keyed by id, whose count text EditSave writes into the inventory.
    /// </summary>
    Dictionary<int, MilitaryItem> militaryList = new Dictionary<int, MilitaryItem>();


    private static int MAX_GRID_WIDTH = 90;
    private static int MAX_GRID_HEIGHT = 40;
    private static ModelEditCastle _instance;

    /// <summary>
    /// Created on first read; Init still has to be called to build the room list and grid.
    /// </summary>
    public static ModelEditCastle Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ModelEditCastle();
            }
            return _instance;
        }
    }

    public void Init()
    {
        modelRoomList = new List<ModelEditRoom>();
        _ary = new ModelEditRoom[MAX_GRID_WIDTH, MAX_GRID_HEIGHT];
        for (int i = 0; i < MAX_GRID_WIDTH; i++)
        {
            for (int j = 0; j < MAX_GRID_HEIGHT; j++)
            {
                _ary[i, j] = null;
            }
        }
    }

    /// <summary>
    /// 对Castle表进行配置
    /// </summary>
    /// <param name="mapId"></param>
    public void BuildCastle(int mapId)
    {
        _mapId = mapId;
        var castle = CSVManager.GetInstance().GetData<TemplateCastleMap>(_mapId);
        if (castle != null)
        {
            mCurCastleMap = castle;
            // Reads three parallel lists (room ids, x cells and y cells) in the layout EditSave
            // writes; the i-th entries together describe one room, whose full footprint is marked
            // in _ary.
            var roomTypes = castle.buildingId.ToStringArray();
            var gridXs = castle.gridX.ToIntArray();        //gridX
            var gridYs = castle.gridY.ToIntArray();        //gridY
            for (int i = 0; i < roomTypes.Length; i++)
            {
                var roomId = roomTypes[i];
                int gridX = gridXs[i];
                int gridY = gridYs[i];
                var room = addRoom(roomId, gridX, gridY);
                if (room == null)
                {
                    continue;
                }
                for (int xInx = 0; xInx < room.gridsWidth; xInx++)
                {
                    for (int yInx = 0; yInx < room.gridsHeight; yInx++)
                    {
                        // A room 2 wide and 3 high at (4,0) fills x 4 to 5 and y 0 to 2.
                        _ary[gridX + xInx, gridY + yInx] = room;
                    }
                }
            }
            InitInventoryNum(castle.inventory);
        }
        else
        {
            // With no map entry, the editor window still receives an empty inventory.
            InitInventoryNum(string.Empty);
        }
    }

    public void InitInventoryNum(string inventory)
    {
        //设置window界面默认的最大数量
        NotifyManager.RaiseEvent(EditorEvents.EditInventoryNum, inventory);
    }


    public void SetMilitaryList(Dictionary<int, MilitaryItem> itemList)
    {
        militaryList = itemList;
    }

    public ModelEditRoom addRoom(string roomID, int gridX, int gridY)
    {
        ModelEditRoom room = new ModelEditRoom();
        room.Init(roomID, gridX, gridY);
        // listIndex is the position the room takes in modelRoomList; MoveBuilding writes through
        // it.
        room.listIndex = modelRoomList.Count;
        modelRoomList.Add(room);
        Refresh(EditEvents.CreateBuilding, room);
        return room;
    }

    /// <summary>
    /// 保存结束
    /// 清理Castle
    /// </summary>
    /// <param name="objs"></param>
    public void EditBuildingClean(object[] objs)
    {
        // The step i--, i++ leaves i at 0, so each pass cleans and removes the first room until
        // the list is empty.
        for (int i = 0; i < modelRoomList.Count; i--,i++)
        {
            modelRoomList[i].EditBuildingClean();
            modelRoomList.Remove(modelRoomList[i]);
        }
        // The field _editingRoom keeps its value.
        ModelEditRoom room = null;
        // The grid is cleared so later placements see no old rooms.
        for (int i = 0; i < MAX_GRID_WIDTH; i++)
        {
            for (int j = 0; j < MAX_GRID_HEIGHT; j++)
            {
                room = _ary[i, j];
                if (room != null)
                    _ary[i, j] = null;
            }
        }
    }

    public void EditSave(object[] objs)
    {
        // The save result is sent to the view before the check, so a blocked save is still
        // reported.
        Refresh(EditEvents.SaveResult, SaveEnable);

        if (!SaveEnable)
        {
            return;
        }

        ModelEditRoom item = null;

        if (mCurCastleMap == null)
            mCurCastleMap = new TemplateCastleMap();

        // Each list is built as "a;b;" and the last ';' is cut. Rooms 101 at (0,0) and 102 at
        // (3,0) give "101;102", "0;3" and "0;0". With no rooms the three stay empty.
        mCurCastleMap.buildingId = string.Empty;
        mCurCastleMap.gridX = string.Empty;
        mCurCastleMap.gridY = string.Empty;

        for (int i = 0; i < modelRoomList.Count; i++)
        {
            item = modelRoomList[i];
            mCurCastleMap.buildingId += item.RoomId + ";";
            mCurCastleMap.gridX += item.gridX + ";";
            mCurCastleMap.gridY += item.gridY + ";";
        }

        mCurCastleMap.id = _mapId.ToString();
        if (modelRoomList.Count > 0)
        {
            mCurCastleMap.buildingId = mCurCastleMap.buildingId.Substring
                (0, mCurCastleMap.buildingId.Length - 1);
            mCurCastleMap.gridX = mCurCastleMap.gridX.Substring
                (0, mCurCastleMap.gridX.Length - 1);
            mCurCastleMap.gridY = mCurCastleMap.gridY.Substring
                (0, mCurCastleMap.gridY.Length - 1);
        }

        //兵力数据
        mCurCastleMap.inventory = string.Empty;
        foreach (var entry in militaryList)
        {
            // Troops with a zero count are skipped, and each other entry adds "key;count;": 1 with
            // 5, 2 with 0 and 3 with 2 give "1;5;3;2" after the last ';' is cut.
            if (int.Parse(entry.Value.count.text) == 0)
                continue;

            mCurCastleMap.inventory += string.Format("{0};{1};", entry.Key, entry.Value.count.text);
        }
        if (mCurCastleMap.inventory.Equals(string.Empty) == false)
            mCurCastleMap.inventory = mCurCastleMap.inventory.Substring
                (0, mCurCastleMap.inventory.Length - 1);

        ToolFile.SaveDataToCSV(ref mCurCastleMap);
    }

    //拖拽结束
    public void DragEnd(object[] objs)
    {
        if (_editingRoom == null)
            return;

        //清掉_ary信息
        for (int i = 0; i < MAX_GRID_WIDTH; i++)
        {
            for (int j = 0; j < MAX_GRID_HEIGHT; j++)
            {
                _ary[i, j] = null;
            }
        }

        //未移动到的位置存回原来位置
        foreach (ModelEditRoom room in modelRoomList)
        {
            for (int xInx = 0; xInx < room.gridsWidth; xInx++)
            {
                for (int yInx = 0; yInx < room.gridsHeight; yInx++)
                {
                    // The grid is rebuilt from each room's current origin, including the room just
                    // dragged, since moves do not update _ary.
                    _ary[room.gridX + xInx, room.gridY + yInx] = room;
                }
            }
        }

        bool allPlaced = true;
        foreach (ModelEditRoom room in modelRoomList)
        {
            // FindSpaveMove checks _editingRoom, so each room becomes the editing room in turn
            // while it is rechecked.
            _editingRoom = room;
            newGridPos.x = room.gridX;
            newGridPos.y = room.gridY;

            // Military and RoomCore rooms are not checked and always count as placed.
            if (_editingRoom.buildingType == BuildingTypes.Military ||
                _editingRoom.buildingType == BuildingTypes.RoomCore)
            {
                SaveEnable = true;
            }
            else
            {
                SaveEnable = FindSpaveMove(newGridPos);
                if (!SaveEnable)
                    allPlaced = false;
            }
            // The position stays the same here; the call passes each room's check result to its
            // view.
            room.EditUpdateGridPos(newGridPos, SaveEnable);
        }
        // allPlaced remembers any failure, because SaveEnable is overwritten for each room.
        if (!allPlaced)
            SaveEnable = false;
        // Clearing the editing room ends the drag, so a later MoveBuilding moves the camera
        // instead.
        _editingRoom = null;
    }

    public void SelectBuilding(object[] objs)
    {
        Vector3 pos = (Vector3)objs[0];
        Vector2i vec = ViewEditRoom.WorldPosToGridPos(pos);
        // Points outside the grid select nothing.
        if (vec.x < 0 || vec.y < 0 || vec.x >= MAX_GRID_WIDTH || vec.y >= MAX_GRID_HEIGHT)
        {
            return;
        }
        ModelEditRoom room = _ary[vec.x, vec.y];
        if (room == null)
        {
            return;
        }
        // startGrid and a zero delta make later moves relative to where the room stood when it was
        // picked.
        startGrid.x = room.gridX;
        startGrid.y = room.gridY;
        _editingRoom = room;
        deltaEditingRoom = new Vector2i(0, 0);
        room.EditSelectBuiding();
    }

    public void MoveBuilding(object[] objs)
    {
        Vector3 pos = (Vector3)objs[0];
        if (_editingRoom == null)
        {
            // With no room selected, the drag is passed on as a camera move using objs[1].
            NotifyManager.RaiseEvent(EditorEvents.CameraMove, objs[1]);
        }
        else
        {
            //被选中移动
            Vector2i delta = ViewEditRoom.DeltaPosToGridDeltaPos(pos);
            if (_editingRoom != null)
            {
                if (delta.x != deltaEditingRoom.x || delta.y != deltaEditingRoom.y)
                {
                    deltaEditingRoom = delta;
                    // The new origin is start plus delta, then clamped so the whole footprint
                    // stays on the grid: a room 4 wide reaching x 88 is set to 86, and negative
                    // cells become 0.
                    newGridPos = new Vector2i(
                        deltaEditingRoom.x + startGrid.x,
                        deltaEditingRoom.y + startGrid.y);
                    if (newGridPos.x < 0)
                    {
                        newGridPos.x = 0;
                    }
                    if (newGridPos.y < 0)
                    {
                        newGridPos.y = 0;
                    }
                    if (newGridPos.x + _editingRoom.gridsWidth > MAX_GRID_WIDTH)
                    {
                        newGridPos.x = MAX_GRID_WIDTH - _editingRoom.gridsWidth;
                    }
                    if (newGridPos.y + _editingRoom.gridsHeight > MAX_GRID_HEIGHT)
                    {
                        newGridPos.y = MAX_GRID_HEIGHT - _editingRoom.gridsHeight;
                    }
                    // Here only Military rooms skip the check, while DragEnd also skips RoomCore.
                    if (_editingRoom.buildingType != BuildingTypes.Military)
                    {
                        // _ary still holds the cells from before the drag, and cells of the
                        // editing room count as free, so the room can move back onto its own old
                        // spot.
                        SaveEnable = FindSpaveMove(newGridPos);
                    }
                    else
                    {
                        SaveEnable = true;
                    }
					
                    _editingRoom.EditUpdateGridPos(newGridPos, SaveEnable);
					
                    // Writes the same reference back at listIndex, which DeleteBuilding renumbers
                    // to keep it matching the list.
                    modelRoomList[_editingRoom.listIndex] = _editingRoom;
                }
            }
        }
    }

    public void CreateBuilding(object[] objs)
    {
        var tdata = CSVManager.GetInstance().GetData<TemplateEditRoom>(objs[0].ToString());
        // FindSpace returns x -1 when no spot fits, and then nothing is created.
        Vector2i newPos = FindSpace(tdata);
        if (newPos.x == -1)
        {
            return;
        }
        var model = addRoom(objs[0].ToString(), newPos.x, newPos.y);
        if (model != null)
        {
            for (int xInx = 0; xInx < model.gridsWidth; xInx++)
            {
                for (int yInx = 0; yInx < model.gridsHeight; yInx++)
                {
                    _ary[newPos.x + xInx, newPos.y + yInx] = model;
                }
            }
        }
        // A new room sits on a spot FindSpace has checked, so saving is allowed again.
        SaveEnable = true;
    }
	
	/// <summary>
	/// 整体建筑是否可以整体移动
	/// 1 上方防御建筑都可以移动
	/// 2 整体移动，不存防御建筑移动走建筑区域
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
    private bool FindSpaveMove(Vector2i vec)
    {
        // First, every cell of the footprint must be empty or already belong to the editing room.
        for (int xInx = 0; xInx < _editingRoom.gridsWidth; xInx++)
        {
            for (int yInx = 0; yInx < _editingRoom.gridsHeight; yInx++)
            {
                if ((_ary[xInx + vec.x, yInx + vec.y] != null)
                    && (_ary[xInx + vec.x, yInx + vec.y] != _editingRoom))
                {
                    return false;
                }
            }
        }
        // A room above the bottom row needs support from the row directly below its footprint;
        // this loop runs once, for row vec.y - 1.
        if (vec.y != 0)
        {
            int collisionOne = 0;
            for (int yInx = vec.y - 1; yInx < vec.y; yInx++)
            {
                for (int xInx = 0; xInx < _editingRoom.gridsWidth; xInx++)
                {
                    if (_ary[vec.x + xInx, yInx] != null)
                    {
                        collisionOne++;
                    }
                    // Resting on itself or on any Defense cell fails, and at least one occupied
                    // cell below is required: a room 3 wide at (5,4) passes if only (6,3) holds
                    // another non-Defense room.
                    if (_ary[vec.x + xInx, yInx] == _editingRoom
                        || _ary[vec.x + xInx, yInx] != null && _ary[vec.x + xInx, yInx].buildingType == BuildingTypes.Defense)
                    {
                        return false;
                    }
                }
            }
            if (collisionOne < 1)
            {
                return false;
            }
        }
        return true;
    }

    private Vector2i FindSpace(TemplateEditRoom tir)
    {
        Vector2i vec;
        vec = new Vector2i();
        vec.x = -1;
        vec.y = -1;

        var isValid = true;
        // Columns are scanned first, then rows from the bottom, and the first fitting spot wins;
        // only spots with x + width below 44 and y + height below 26 are tried.
        for (int x = 0; x + tir.gridsWidth < 44; x++)
        {
            for (int y = 0; y + tir.gridsHeight < 26; y++)
            {
                if (_ary[x, y] == null)
                {
                    isValid = true;
                    for (int xInx = 0; xInx < tir.gridsWidth && isValid; xInx++)
                    {
                        for (int yInx = 0; yInx < tir.gridsHeight && isValid; yInx++)
                        {
                            if (_ary[x + xInx, y + yInx] != null)
                            {
                                isValid = false;
                            }
                        }
                    }
                    if (isValid)
                    {
                        bool isTouch = true;
                        if (y != 0)
                        {
                            // Unlike FindSpaveMove, which needs one occupied cell, a new room
                            // needs every cell in the row below it occupied.
                            for (int k = 0; k < tir.gridsWidth; k++)
                            {
                                if (_ary[x + k, y - 1] == null)
                                {
                                    isTouch = false;
                                    break;
                                }
                            }
                        }
                        // The cell under the room's left end must also not be a Defense room.
                        if (isTouch && y > 0 && _ary[x, y - 1] != null
                            && _ary[x, y - 1].buildingType == BuildingTypes.Defense)
                        {
                            isTouch = false;
                        }
                        if (isTouch)
                        {
                            vec.x = x;
                            vec.y = y;
                            return vec;
                        }
                    }
                }
            }
        }
        // (-1, -1) means no spot was found.
        return vec;
    }

    public void Destroy()
    {
        // After Destroy the grid and list are null, so Init must run before the castle is used
        // again.
        _ary = null;
        if (_editingRoom != null)
        {
            _editingRoom = null;
        }
        foreach (ModelEditRoom item in modelRoomList)
        {
            item.EditBuildingClean();
        }
        modelRoomList.Clear();
        modelRoomList = null;
    }
    public void DeleteBuilding(object[] objs)
    {
        Vector3 pos = (Vector3)objs[0];
        Vector2i vec = ViewEditRoom.WorldPosToGridPos(pos);
        if (vec.x < 0 || vec.y < 0 || vec.x >= MAX_GRID_WIDTH || vec.y >= MAX_GRID_HEIGHT)
        {
            return;
        }
        ModelEditRoom room = _ary[vec.x, vec.y];
        if (room == null)
        {
            return;
        }
        foreach (ModelEditRoom item in modelRoomList)
        {
            // The list entry is matched by its origin cell.
            if (item.gridX == room.gridX && item.gridY == room.gridY)
            {
                item.EditBuildingClean();
                modelRoomList.Remove(item);
                // Breaking right after Remove stops the foreach from continuing over a changed
                // list, which would throw.
                break;
            }
        }
        for (int xInx = 0; xInx < room.gridsWidth; xInx++)
        {
            for (int yInx = 0; yInx < room.gridsHeight; yInx++)
            {
                _ary[room.gridX + xInx, room.gridY + yInx] = null;
            }
        }
        // listIndex values are renumbered to close the gap left by the removed room.
        int i = 0;
        foreach (ModelEditRoom item in modelRoomList)
        {
            item.listIndex = i++;
        }
    }
}
