/// <summary>
/// Sorts integer ids into kinds by numeric range; room, defense room and missile ids each get a
/// 10000-wide block chosen by a type number.
/// </summary>
public static class ConstantFun
{
    public static bool IsNormalRoom(int id)
    {
        return IsType(id, 1);
    }

    public static bool IsDefenseRoom(int id)
    {
        return IsType(id, 2);
    }

    public static bool IsMissile(int id)
    {
        return IsType(id, 4);
    }

    public static bool IsCoreRoom(int id)
    {
        return (id == (int)RoomIDs.BuildingBase);
    }

    public static bool IsDefenseMilitary(int id)
    {
        return (id >= 10020001 && id < 10030000);
    }

    public static bool IsMilitary(int id)
    {
        return (id >= 10010001 && id < 10020001);
    }

    public static bool IsBoss(int id)
    {
        // Every boss id also passes IsDefenseMilitary.
        return (id >= 10020001 && id < 10020010);
    }

    //id范围
    private static bool IsType(int id, int rid)
    {
        // Type 1 covers 10000 to 19999, 2 covers 20000 to 29999 and 4 covers 40000 to 49999; the
        // top bound is exclusive.
        int first = rid * 10000;
        return (id >= first && id < (first + 10000));
    }
}
