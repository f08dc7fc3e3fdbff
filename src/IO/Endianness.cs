/*
 * Byte-order choice; LittleEndian is 0 and so the default value.
 */
namespace IO
{
	public enum Endianness
	{
		LittleEndian,
		BigEndian
	}
}
