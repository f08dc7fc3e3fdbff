/// <summary>
/// Base for the built-in tables: rows are addressed by index and columns by name from a
/// '|'-separated key list.
/// </summary>
public abstract class csvDataParent {

    /// <summary>
    /// csv所有数据
    /// </summary>
	public abstract void print();

    /// <summary>
    /// 取得所有键值
    /// </summary>
    /// <returns></returns>
	public abstract string[] getKeyArray();

    /// <summary>
    /// 取得数据全集
    /// </summary>
    /// <returns></returns>
    public abstract string[][] getDataArray();
    
    /// <summary>
    /// 数据个数
    /// </summary>
    /// <returns></returns>
	public abstract int num();

    /// <summary>
    /// 键值个数
    /// </summary>
    /// <returns></returns>
	public abstract int keynum();

    /// <summary>
    /// 根据具体数据取得键值
    /// </summary>
    /// <param name="_data"></param>
    /// <returns></returns>
	public abstract string getKeyFromData(string _data);

    /// <summary>
    /// 取得第num行键为typeName的值
    /// </summary>
    /// <param name="num">第num行</param>
    /// <param name="typeName"></param>
    /// <returns></returns>
	public abstract string get(int num, string typeName);
    /// <summary>
    /// In the tables here, an unknown column makes get return "-1", which parses as -1 rather than
    /// throwing.
    /// </summary>
    public abstract int getInt(int num, string typeName);
    public abstract float getFloat(int num, string typeName);

    /// <summary>
    /// Private, so subclasses cannot reach it, and each table declares its own lookup.
    /// </summary>
    private int getTypeNum(string typeName)
    {
        return -1;
    }
}
