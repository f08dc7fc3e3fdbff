/*
 * Holds a fixed table of room rows written as pipe-separated strings, parses it once into a
 * two-level map keyed by group and then room id, and returns single cells looked up by column
 * name. Instance() builds the one object lazily under a lock. After that, get(group, roomId,
 * typeName) finds the row, turns the column name into an index through the header, and returns the
 * raw string, which getInt and getFloat parse. The inherited accessors that take a single number
 * return empty, zero or null values, so table rows are reached only through the three-argument
 * overloads. Lookup is positional, so the header order must match the field order of every row.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
public class RoomsData : csvDataParent {
/// <summary>
/// Fourteen column names. The position of a name here becomes the index into each row's split
/// array, through getTypeNum. A new column must be added at the same position in the header and in
/// every row, or later lookups shift by one.
/// </summary>
private const string _csvAllKey = "groupid|id|leftLife|rightLife|wallMaterial|ceilingLife|ceilingMaterial|floorLife|coreLife|coreMaterial|defens|attackInterval|bulletID|gold";
/// <summary>
/// Filled once in the constructor from the header, and read by getTypeNum, getKeyArray and keynum.
/// </summary>
private List<string> _AllKey;
/// <summary>
/// Field 0 is the group and field 1 is the room id. Material fields can hold several names joined
/// by '&lt;', and get returns them unsplit. attackInterval holds fractional values such as 2.5 and
/// 1.5, so it must be read with getFloat; getInt throws FormatException on "2.5". All rows of one
/// group must be contiguous, because of how the constructor starts a new group.
/// </summary>
private string[] _csvDataArray = new string[] {	"1|10000|200|200|dabengying<dabenying01|200|dabengying|0|200|dabenying01<dabengying|2|-1|-1|-1",
	"1|10001|200|200|silver|200|silver|0|200|diamond<silver|2|-1|-1|18",
	"1|10002|200|200|silver|200|silver|0|200|silver|2|-1|-1|7",
	"1|10003|200|200|silver|200|silver|0|200|diamond<silver|2|-1|-1|13",
	"1|10004|200|200|silver|200|silver|0|200|diamond<silver|2|-1|-1|-1",
	"1|20000|0|0|-1|0|-1|0|190|arrow_tower|2|1|30001|-1",
	"1|20001|0|0|-1|0|-1|0|190|gaoshepao|2|1|30101|-1",
	"1|20002|0|0|-1|0|-1|0|290|huopao01|2|4|30201|-1",
	"1|20003|0|0|-1|0|-1|0|290|huopao01|2|4|30301|-1",
	"1|20005|0|0|-1|0|-1|0|310|fengpao|2|2.5|30501|-1",
	"1|20006|0|0|-1|0|-1|0|310|fengpao|2|2.5|30601|-1",
	"1|20007|0|0|-1|0|-1|0|250|bingbao|2|1.5|30701|-1",
	"1|20008|0|0|-1|0|-1|0|130|duye|2|3|30801|-1",
	"1|20009|0|0|-1|0|-1|0|130|duye|2|3|30901|-1",
	"1|20080|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"1|20081|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"1|20084|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"1|20090|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"1|20091|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"1|20100|120|120|silver|120|silver|0|120|bombRoom<silver|2|1|31001|-1",
	"1|20101|90|90|silver|90|silver|0|90|bombRoom<silver|2|1|31101|-1",
	"2|10000|250|250|dabengying02<dabenying01|250|dabengying02|0|250|dabenying01<dabengying02|3|-1|-1|-1",
	"2|10001|250|250|silver02|250|silver02|0|250|diamond<silver02|3|-1|-1|21",
	"2|10002|250|250|silver02|250|silver02|0|250|silver|3|-1|-1|8",
	"2|10003|250|250|silver02|250|silver02|0|250|diamond<silver02|3|-1|-1|15",
	"2|10004|250|250|silver02|250|silver02|0|250|diamond<silver|3|-1|-1|-1",
	"2|20000|0|0|-1|0|-1|0|290|arrow_tower|3|1|30002|-1",
	"2|20001|0|0|-1|0|-1|0|290|gaoshepao|3|1|30102|-1",
	"2|20002|0|0|-1|0|-1|0|390|huopao01|3|4|30202|-1",
	"2|20003|0|0|-1|0|-1|0|390|huopao01|3|4|30302|-1",
	"2|20005|0|0|-1|0|-1|0|430|fengpao|3|2.5|30502|-1",
	"2|20006|0|0|-1|0|-1|0|430|fengpao|3|2.5|30602|-1",
	"2|20007|0|0|-1|0|-1|0|360|bingbao|3|1.5|30702|-1",
	"2|20008|0|0|-1|0|-1|0|230|duye|3|3|30802|-1",
	"2|20009|0|0|-1|0|-1|0|230|duye|3|3|30902|-1",
	"2|20080|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"2|20081|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"2|20084|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"2|20090|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"2|20091|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"2|20100|180|180|silver02|180|silver02|0|180|bombRoom<silver02|3|1|31002|-1",
	"2|20101|120|120|silver02|120|silver02|0|90|bombRoom<silver02|3|1|31102|-1",
	"3|10000|300|300|dabengying03<dabenying01|300|dabengying03|0|300|dabenying01<dabengying03|4|-1|-1|-1",
	"3|10001|300|300|silver03|300|silver03|0|300|diamond<silver03|4|-1|-1|24",
	"3|10002|300|300|silver03|300|silver03|0|300|silver|4|-1|-1|10",
	"3|10003|300|300|silver03|300|silver03|0|300|diamond<silver03|4|-1|-1|17",
	"3|10004|300|300|silver03|300|silver03|0|300|diamond<silver|4|-1|-1|-1",
	"3|20000|0|0|-1|0|-1|0|390|arrow_tower|4|1|30003|-1",
	"3|20001|0|0|-1|0|-1|0|390|gaoshepao|4|1|30103|-1",
	"3|20002|0|0|-1|0|-1|0|490|huopao01|4|4|30203|-1",
	"3|20003|0|0|-1|0|-1|0|490|huopao01|4|4|30303|-1",
	"3|20005|0|0|-1|0|-1|0|550|fengpao|4|2.5|30503|-1",
	"3|20006|0|0|-1|0|-1|0|550|fengpao|4|2.5|30603|-1",
	"3|20007|0|0|-1|0|-1|0|470|bingbao|4|1.5|30703|-1",
	"3|20008|0|0|-1|0|-1|0|330|duye|4|3|30803|-1",
	"3|20009|0|0|-1|0|-1|0|330|duye|4|3|30903|-1",
	"3|20080|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"3|20081|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"3|20084|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"3|20090|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"3|20091|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"3|20100|240|240|silver03|240|silver03|0|240|bombRoom<silver03|4|1|31003|-1",
	"3|20101|150|150|silver03|150|silver03|0|90|bombRoom<silver03|4|1|31103|-1",
	"4|10000|350|350|dabengying04<dabenying01|350|dabengying04|0|350|dabenying01<dabengying04|5|-1|-1|-1",
	"4|10001|350|350|silver04|350|silver04|0|350|diamond<silver04|5|-1|-1|30",
	"4|10002|350|350|silver04|350|silver04|0|350|silver|5|-1|-1|12",
	"4|10003|350|350|silver04|350|silver04|0|350|diamond<silver04|5|-1|-1|21",
	"4|10004|350|350|silver04|350|silver04|0|350|diamond<silver|5|-1|-1|-1",
	"4|20000|0|0|-1|0|-1|0|490|arrow_tower|5|1|30004|-1",
	"4|20001|0|0|-1|0|-1|0|490|gaoshepao|5|1|30104|-1",
	"4|20002|0|0|-1|0|-1|0|590|huopao01|5|4|30204|-1",
	"4|20003|0|0|-1|0|-1|0|590|huopao01|5|4|30304|-1",
	"4|20005|0|0|-1|0|-1|0|670|fengpao|5|2.5|30504|-1",
	"4|20006|0|0|-1|0|-1|0|670|fengpao|5|2.5|30604|-1",
	"4|20007|0|0|-1|0|-1|0|580|bingbao|5|1.5|30704|-1",
	"4|20008|0|0|-1|0|-1|0|430|duye|5|3|30804|-1",
	"4|20009|0|0|-1|0|-1|0|430|duye|5|3|30904|-1",
	"4|20080|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"4|20081|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"4|20084|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"4|20090|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"4|20091|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"4|20100|300|300|silver04|300|silver04|0|300|bombRoom<silver04|5|1|31004|-1",
	"4|20101|180|180|silver04|180|silver04|0|90|bombRoom<silver04|5|1|31104|-1",
	"5|10000|400|400|dabengying05<dabenying01|400|dabengying05|0|400|dabenying01<dabengying05|6|-1|-1|-1",
	"5|10001|400|400|silver05|400|silver05|0|400|diamond<silver05|6|-1|-1|36",
	"5|10002|400|400|silver05|400|silver05|0|400|silver|6|-1|-1|14",
	"5|10003|400|400|silver05|400|silver05|0|400|diamond<silver05|6|-1|-1|25",
	"5|10004|400|400|silver05|400|silver05|0|400|diamond<silver|6|-1|-1|-1",
	"5|20000|0|0|-1|0|-1|0|590|arrow_tower|6|1|30005|-1",
	"5|20001|0|0|-1|0|-1|0|590|gaoshepao|6|1|30105|-1",
	"5|20002|0|0|-1|0|-1|0|690|huopao01|6|4|30205|-1",
	"5|20003|0|0|-1|0|-1|0|690|huopao01|6|4|30305|-1",
	"5|20005|0|0|-1|0|-1|0|790|fengpao|6|2.5|30505|-1",
	"5|20006|0|0|-1|0|-1|0|790|fengpao|6|2.5|30605|-1",
	"5|20007|0|0|-1|0|-1|0|690|bingbao|6|1.5|30705|-1",
	"5|20008|0|0|-1|0|-1|0|530|duye|6|3|30805|-1",
	"5|20009|0|0|-1|0|-1|0|530|duye|6|3|30905|-1",
	"5|20080|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"5|20081|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"5|20084|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"5|20090|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"5|20091|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"5|20100|360|360|silver05|360|silver05|0|360|bombRoom<silver05|6|1|31005|-1",
	"5|20101|210|210|silver05|210|silver05|0|90|bombRoom<silver05|6|1|31105|-1",
	"6|10000|322|322|dabengying03<dabenying01|242|dabengying03|0|322|dabenying01<dabengying03|11|-1|-1|-1",
	"6|10001|322|322|silver|242|silver|0|322|diamond<silver|11|-1|-1|42",
	"6|10002|322|322|silver|242|silver|0|322|silver|11|-1|-1|17",
	"6|10003|322|322|silver|242|silver|0|322|diamond<silver|11|-1|-1|29",
	"6|10004|0|0|silver|0|silver|0|483|diamond<silver|20|-1|-1|-1",
	"6|20000|0|0|-1|0|-1|0|483|arrow_tower|20|1|30006|-1",
	"6|20001|0|0|-1|0|-1|0|564|gaoshepao|20|1|30106|-1",
	"6|20002|0|0|-1|0|-1|0|564|huopao01|20|4|30206|-1",
	"6|20003|0|0|-1|0|-1|0|726|huopao01|20|4|30306|-1",
	"6|20005|0|0|-1|0|-1|0|644|fengpao|5|2.5|30506|-1",
	"6|20006|0|0|-1|0|-1|0|644|fengpao|5|2.5|30606|-1",
	"6|20007|0|0|-1|0|-1|0|564|bingbao|12|1.5|30706|-1",
	"6|20008|0|0|-1|0|-1|0|420|duye|12|3|30806|-1",
	"6|20009|0|0|-1|0|-1|0|420|duye|12|3|30906|-1",
	"6|20080|0|0|-1|0|-1|0|20000|stone|12|-1|-1|-1",
	"6|20081|0|0|-1|0|-1|0|20000|stone|12|-1|-1|-1",
	"6|20084|0|0|-1|0|-1|0|20000|stone|12|-1|-1|-1",
	"6|20090|0|0|-1|0|-1|0|20000|stone|12|-1|-1|-1",
	"6|20091|0|0|-1|0|-1|0|20000|stone|12|-1|-1|-1",
	"6|20100|180|180|silver|135|silver|0|180|bombRoom<silver|12|1|31006|-1",
	"6|20101|90|90|silver|65|silver|0|90|bombRoom<silver|20|1|31106|-1",
	"7|10000|354|354|dabengying03<dabenying01|266|dabengying03|0|354|dabenying01<dabengying03|20|-1|-1|-1",
	"7|10001|354|354|silver|266|silver|0|354|diamond<silver|20|-1|-1|48",
	"7|10002|354|354|silver|266|silver|0|354|silver|20|-1|-1|19",
	"7|10003|354|354|silver|266|silver|0|354|diamond<silver|20|-1|-1|34",
	"7|10004|0|0|silver|0|silver|50|531|diamond<silver|5|-1|-1|-1",
	"7|20000|0|0|-1|0|-1|257|531|arrow_tower|13|1|30007|-1",
	"7|20001|0|0|-1|0|-1|257|620|gaoshepao|13|1|30107|-1",
	"7|20002|0|0|-1|0|-1|257|620|huopao01|13|4|30207|-1",
	"7|20003|0|0|-1|0|-1|257|799|huopao01|13|4|30307|-1",
	"7|20005|0|0|-1|0|-1|257|708|fengpao|13|2.5|30507|-1",
	"7|20006|0|0|-1|0|-1|0|708|fengpao|13|2.5|30607|-1",
	"7|20007|0|0|-1|0|-1|0|620|bingbao|13|1.5|30707|-1",
	"7|20008|0|0|-1|0|-1|0|462|duye|13|3|30807|-1",
	"7|20009|0|0|-1|0|-1|0|462|duye|13|3|30907|-1",
	"7|20080|0|0|-1|0|-1|0|20000|stone|13|-1|-1|-1",
	"7|20081|0|0|-1|0|-1|0|20000|stone|13|-1|-1|-1",
	"7|20084|0|0|-1|0|-1|0|20000|stone|13|-1|-1|-1",
	"7|20090|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"7|20091|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"7|20100|180|180|silver|135|silver|105|180|bombRoom<silver|5|1|31007|-1",
	"7|20101|90|90|silver|65|silver|50|90|bombRoom<silver|5|1|31107|-1",
	"8|10000|389|389|dabengying03<dabenying01|293|dabengying03|115|389|dabenying01<dabengying03|5|-1|-1|-1",
	"8|10001|389|389|silver|293|silver|115|389|diamond<silver|5|-1|-1|54",
	"8|10002|389|389|silver|293|silver|115|389|silver|5|-1|-1|22",
	"8|10003|389|389|silver|293|silver|115|389|diamond<silver|5|-1|-1|38",
	"8|10004|0|0|silver|0|silver|0|584|diamond<silver|5|-1|-1|-1",
	"8|20000|0|0|-1|0|-1|0|584|arrow_tower|5|1|30008|-1",
	"8|20001|0|0|-1|0|-1|0|682|gaoshepao|5|1|30108|-1",
	"8|20002|0|0|-1|0|-1|0|682|huopao01|5|4|30208|-1",
	"8|20003|0|0|-1|0|-1|0|879|huopao01|5|4|30308|-1",
	"8|20005|0|0|-1|0|-1|0|779|fengpao|5|2.5|30508|-1",
	"8|20006|0|0|-1|0|-1|0|779|fengpao|5|2.5|30608|-1",
	"8|20007|0|0|-1|0|-1|0|682|bingbao|5|1.5|30708|-1",
	"8|20008|0|0|-1|0|-1|0|508|duye|5|3|30808|-1",
	"8|20009|0|0|-1|0|-1|0|508|duye|20|3|30908|-1",
	"8|20080|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"8|20081|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"8|20084|0|0|-1|0|-1|105|20000|stone|5|-1|-1|-1",
	"8|20090|0|0|-1|0|-1|132|20000|stone|6|-1|-1|-1",
	"8|20091|0|0|-1|0|-1|132|20000|stone|6|-1|-1|-1",
	"8|20100|180|180|silver|135|silver|132|180|bombRoom<silver|6|1|31008|-1",
	"8|20101|90|90|silver|65|silver|0|90|bombRoom<silver|6|1|31108|-1",
	"9|10000|428|428|dabengying03<dabenying01|322|dabengying03|0|428|dabenying01<dabengying03|6|-1|-1|-1",
	"9|10001|428|428|silver|322|silver|0|428|diamond<silver|6|-1|-1|60",
	"9|10002|428|428|silver|322|silver|0|428|silver|6|-1|-1|24",
	"9|10003|428|428|silver|322|silver|0|428|diamond<silver|6|-1|-1|42",
	"9|10004|0|0|silver|0|silver|0|642|diamond<silver|6|-1|-1|-1",
	"9|20000|0|0|-1|0|-1|0|642|arrow_tower|6|1|30009|-1",
	"9|20001|0|0|-1|0|-1|0|750|gaoshepao|6|1|30109|-1",
	"9|20002|0|0|-1|0|-1|0|750|huopao01|20|4|30209|-1",
	"9|20003|0|0|-1|0|-1|0|967|huopao01|20|4|30309|-1",
	"9|20005|0|0|-1|0|-1|0|857|fengpao|20|2.5|30509|-1",
	"9|20006|0|0|-1|0|-1|0|857|fengpao|20|2.5|30609|-1",
	"9|20007|0|0|-1|0|-1|0|750|bingbao|20|1.5|30709|-1",
	"9|20008|0|0|-1|0|-1|105|559|duye|5|3|30809|-1",
	"9|20009|0|0|-1|0|-1|50|559|duye|5|3|30909|-1",
	"9|20080|0|0|-1|0|-1|145|20000|stone|7|-1|-1|-1",
	"9|20081|0|0|-1|0|-1|145|20000|stone|7|-1|-1|-1",
	"9|20084|0|0|-1|0|-1|145|20000|stone|7|-1|-1|-1",
	"9|20090|0|0|-1|0|-1|0|20000|stone|7|-1|-1|-1",
	"9|20091|0|0|-1|0|-1|0|20000|stone|7|-1|-1|-1",
	"9|20100|180|180|silver|135|silver|0|180|bombRoom<silver|7|1|31009|-1",
	"9|20101|90|90|silver|65|silver|0|90|bombRoom<silver|7|1|31109|-1",
	"101|10000|200|200|dabengying<dabenying01|200|dabengying|0|200|dabenying01<dabengying|2|-1|-1|-1",
	"101|10001|200|200|silver|200|silver|0|200|diamond<silver|2|-1|-1|-1",
	"101|10002|200|200|silver|200|silver|0|200|silver|2|-1|-1|-1",
	"101|10003|200|200|silver|200|silver|0|200|diamond<silver|2|-1|-1|-1",
	"101|10004|200|200|silver|200|silver|0|200|diamond<silver|2|-1|-1|-1",
	"101|20000|0|0|-1|0|-1|0|190|arrow_tower|2|1|30001|-1",
	"101|20001|0|0|-1|0|-1|0|190|gaoshepao|2|1|30101|-1",
	"101|20002|0|0|-1|0|-1|0|290|huopao01|2|4|30201|-1",
	"101|20003|0|0|-1|0|-1|0|290|huopao01|2|4|30301|-1",
	"101|20005|0|0|-1|0|-1|0|310|fengpao|2|2.5|30501|-1",
	"101|20006|0|0|-1|0|-1|0|310|fengpao|2|2.5|30601|-1",
	"101|20007|0|0|-1|0|-1|0|250|bingbao|2|1.5|30701|-1",
	"101|20008|0|0|-1|0|-1|0|130|duye|2|3|30801|-1",
	"101|20009|0|0|-1|0|-1|0|130|duye|2|3|30901|-1",
	"101|20080|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"101|20081|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"101|20084|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"101|20090|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"101|20091|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"101|20100|120|120|silver|120|silver|0|120|bombRoom<silver|2|1|31001|-1",
	"101|20101|90|90|silver|90|silver|0|90|bombRoom<silver|2|1|31101|-1",
	"102|10000|250|250|dabengying02<dabenying01|250|dabengying02|0|250|dabenying01<dabengying02|3|-1|-1|-1",
	"102|10001|250|250|silver02|250|silver02|0|250|diamond<silver02|3|-1|-1|-1",
	"102|10002|250|250|silver02|250|silver02|0|250|silver|3|-1|-1|-1",
	"102|10003|250|250|silver02|250|silver02|0|250|diamond<silver02|3|-1|-1|-1",
	"102|10004|250|250|silver02|250|silver02|0|250|diamond<silver|3|-1|-1|-1",
	"102|20000|0|0|-1|0|-1|0|290|arrow_tower|3|1|30002|-1",
	"102|20001|0|0|-1|0|-1|0|290|gaoshepao|3|1|30102|-1",
	"102|20002|0|0|-1|0|-1|0|390|huopao01|3|4|30202|-1",
	"102|20003|0|0|-1|0|-1|0|390|huopao01|3|4|30302|-1",
	"102|20005|0|0|-1|0|-1|0|430|fengpao|3|2.5|30502|-1",
	"102|20006|0|0|-1|0|-1|0|430|fengpao|3|2.5|30602|-1",
	"102|20007|0|0|-1|0|-1|0|360|bingbao|3|1.5|30702|-1",
	"102|20008|0|0|-1|0|-1|0|230|duye|3|3|30802|-1",
	"102|20009|0|0|-1|0|-1|0|230|duye|3|3|30902|-1",
	"102|20080|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"102|20081|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"102|20084|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"102|20090|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"102|20091|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"102|20100|180|180|silver02|180|silver02|0|180|bombRoom<silver02|3|1|31002|-1",
	"102|20101|120|120|silver02|120|silver02|0|90|bombRoom<silver02|3|1|31102|-1",
	"103|10000|300|300|dabengying03<dabenying01|300|dabengying03|0|300|dabenying01<dabengying03|4|-1|-1|-1",
	"103|10001|300|300|silver03|300|silver03|0|300|diamond<silver03|4|-1|-1|-1",
	"103|10002|300|300|silver03|300|silver03|0|300|silver|4|-1|-1|-1",
	"103|10003|300|300|silver03|300|silver03|0|300|diamond<silver03|4|-1|-1|-1",
	"103|10004|300|300|silver03|300|silver03|0|300|diamond<silver|4|-1|-1|-1",
	"103|20000|0|0|-1|0|-1|0|390|arrow_tower|4|1|30003|-1",
	"103|20001|0|0|-1|0|-1|0|390|gaoshepao|4|1|30103|-1",
	"103|20002|0|0|-1|0|-1|0|490|huopao01|4|4|30203|-1",
	"103|20003|0|0|-1|0|-1|0|490|huopao01|4|4|30303|-1",
	"103|20005|0|0|-1|0|-1|0|550|fengpao|4|2.5|30503|-1",
	"103|20006|0|0|-1|0|-1|0|550|fengpao|4|2.5|30603|-1",
	"103|20007|0|0|-1|0|-1|0|470|bingbao|4|1.5|30703|-1",
	"103|20008|0|0|-1|0|-1|0|330|duye|4|3|30803|-1",
	"103|20009|0|0|-1|0|-1|0|330|duye|4|3|30903|-1",
	"103|20080|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"103|20081|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"103|20084|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"103|20090|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"103|20091|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"103|20100|240|240|silver03|240|silver03|0|240|bombRoom<silver03|4|1|31003|-1",
	"103|20101|150|150|silver03|150|silver03|0|90|bombRoom<silver03|4|1|31103|-1",
	"104|10000|350|350|dabengying04<dabenying01|350|dabengying04|0|350|dabenying01<dabengying04|5|-1|-1|-1",
	"104|10001|350|350|silver04|350|silver04|0|350|diamond<silver04|5|-1|-1|-1",
	"104|10002|350|350|silver04|350|silver04|0|350|silver|5|-1|-1|-1",
	"104|10003|350|350|silver04|350|silver04|0|350|diamond<silver04|5|-1|-1|-1",
	"104|10004|350|350|silver04|350|silver04|0|350|diamond<silver|5|-1|-1|-1",
	"104|20000|0|0|-1|0|-1|0|490|arrow_tower|5|1|30004|-1",
	"104|20001|0|0|-1|0|-1|0|490|gaoshepao|5|1|30104|-1",
	"104|20002|0|0|-1|0|-1|0|590|huopao01|5|4|30204|-1",
	"104|20003|0|0|-1|0|-1|0|590|huopao01|5|4|30304|-1",
	"104|20005|0|0|-1|0|-1|0|670|fengpao|5|2.5|30504|-1",
	"104|20006|0|0|-1|0|-1|0|670|fengpao|5|2.5|30604|-1",
	"104|20007|0|0|-1|0|-1|0|580|bingbao|5|1.5|30704|-1",
	"104|20008|0|0|-1|0|-1|0|430|duye|5|3|30804|-1",
	"104|20009|0|0|-1|0|-1|0|430|duye|5|3|30904|-1",
	"104|20080|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"104|20081|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"104|20084|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"104|20090|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"104|20091|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"104|20100|300|300|silver04|300|silver04|0|300|bombRoom<silver04|5|1|31004|-1",
	"104|20101|180|180|silver04|180|silver04|0|90|bombRoom<silver04|5|1|31104|-1",
	"105|10000|400|400|dabengying05<dabenying01|400|dabengying05|0|400|dabenying01<dabengying05|6|-1|-1|-1",
	"105|10001|400|400|silver05|400|silver05|0|400|diamond<silver05|6|-1|-1|-1",
	"105|10002|400|400|silver05|400|silver05|0|400|silver|6|-1|-1|-1",
	"105|10003|400|400|silver05|400|silver05|0|400|diamond<silver05|6|-1|-1|-1",
	"105|10004|400|400|silver05|400|silver05|0|400|diamond<silver|6|-1|-1|-1",
	"105|20000|0|0|-1|0|-1|0|590|arrow_tower|6|1|30005|-1",
	"105|20001|0|0|-1|0|-1|0|590|gaoshepao|6|1|30105|-1",
	"105|20002|0|0|-1|0|-1|0|690|huopao01|6|4|30205|-1",
	"105|20003|0|0|-1|0|-1|0|690|huopao01|6|4|30305|-1",
	"105|20005|0|0|-1|0|-1|0|790|fengpao|6|2.5|30505|-1",
	"105|20006|0|0|-1|0|-1|0|790|fengpao|6|2.5|30605|-1",
	"105|20007|0|0|-1|0|-1|0|690|bingbao|6|1.5|30705|-1",
	"105|20008|0|0|-1|0|-1|0|530|duye|6|3|30805|-1",
	"105|20009|0|0|-1|0|-1|0|530|duye|6|3|30905|-1",
	"105|20080|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"105|20081|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"105|20084|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"105|20090|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"105|20091|0|0|-1|0|-1|0|20000|stone|20|-1|-1|-1",
	"105|20100|360|360|silver05|360|silver05|0|360|bombRoom<silver05|6|1|31005|-1",
	"105|20101|210|210|silver05|210|silver05|0|90|bombRoom<silver05|6|1|31105|-1" }
                                                                                        ;
/// <summary>
/// The outer key is the group (field 0) and the inner key is the room id (field 1). Each value is
/// the whole split row, including those two key fields, so header indexes apply to it directly.
/// </summary>
private Dictionary<int, Dictionary<int,string[]>> _DataMap = new Dictionary<int, Dictionary<int, string[]>>();
	// 构造器/
	private RoomsData(){
		// Splitting the header gives 14 names, which is what keynum reports.
		_AllKey = new List<string>(_csvAllKey.Split(new char[]{'|'}));
		int dataNum = this._csvDataArray.Length;
		// nowId starts at 0, so the first row's group (1 here) differs and gets a fresh inner
		// dictionary. A first row with group 0 would skip that step, and the Add below would throw
		// KeyNotFoundException.
		int nowId = 0;
		// Each row is split on '|' into 14 strings; no field is converted except the two keys.
		for(int i = 0; i < dataNum; i++){
			string[] data = this._csvDataArray[i].Split(new char[]{'|'});
			// A new inner dictionary is created whenever the group differs from the previous row's
			// group. If a group appeared again after another group, this assignment would replace
			// its earlier dictionary and drop those rows. For example, rows for groups 1, 2, 1
			// would leave group 1 with only its later rows.
			if(nowId != int.Parse(data[0])){
				_DataMap[int.Parse(data[0])] = new Dictionary<int, string[]>();
				nowId = int.Parse(data[0]);
			}
			// Dictionary.Add throws ArgumentException for a repeated room id within one group.
			// int.Parse throws FormatException if field 0 or 1 is not a whole number. Either
			// exception leaves Instance() without an instance, so the next call tries again.
			_DataMap[int.Parse(data[0])].Add(int.Parse(data[1]), data);
		}
	}
//单例
private static volatile	RoomsData _instance = null;
/// <summary>
/// A private lock object, so no outside code can take the same lock and block creation.
/// </summary>
private static readonly object lockHelper = new object();
/// <summary>
/// Double-checked creation. The outer test skips the lock once the table exists. The inner test
/// stops two threads that both passed the outer test from building two tables.
/// </summary>
public static RoomsData Instance() {
	if (_instance == null) {
		lock(lockHelper) {
			if (_instance == null) {
		_instance = new RoomsData();
			}
		}
	}
	return _instance;
}

	//打印,测试用！
	public override void print(){
	}
	/// <summary>
	/// List.ToArray returns a new array on each call, so callers can change the result without
	/// touching _AllKey.
	/// </summary>
	public override string[] getKeyArray(){
		return _AllKey.ToArray();
	}
	/// <summary>
	/// Always returns null, so a caller that iterates the result throws NullReferenceException.
	/// </summary>
	public override string[][] getDataArray(){
		return null;
	}

	/// <summary>
	/// Always returns 0, whatever the number of rows in the table.
	/// </summary>
	public override int num(){
		return 0;
	}
	/// <summary>
	/// Returns the header column count, which is 14 for the header above.
	/// </summary>
	public override int keynum(){
		return _AllKey.Count;
	}
	//获得该类型编号
	private int getTypeNum(string typeName){
		return _AllKey.IndexOf(typeName);
	}
	/// <summary>
	/// Always returns an empty string, whatever the input.
	/// </summary>
	public override string getKeyFromData(string _data){
		return string.Empty;
	}

	//锁定数据库某类型数据
	//参数num为数据编号，typeName为类型,int类型的为参数请使用getInt接口
	public override string get(int num,string typeName){
		return string.Empty;
	}
	//锁定数据库某类型数据
	//参数num为数据编号，typeName为类型,int类型的为参数请使用getInt接口
	public string get(int group, int roomId, string typeName){
		// The group is checked first so the indexer on the next check never throws
		// KeyNotFoundException.
		if(!_DataMap.ContainsKey(group)){
			return string.Empty;//数据编号为num的数据是不存在的
		}
		if(!_DataMap[group].ContainsKey(roomId)){
			return string.Empty;//数据编号为num的数据是不存在的
		}
		// The column comes from the header position, not from the row, so the header must match
		// the row layout.
		int column = getTypeNum(typeName);
		if(column == -1)
			return "-1";
		// Example: get(2, 20005, "coreLife") gives column 8. The row
		// "2|20005|0|0|-1|0|-1|0|430|fengpao|…" has "430" at index 8, so the result is "430".
		return _DataMap[group][roomId][column];
	}

	//get的int类型的
	public int getInt(int group, int roomId, string typeName){
		string intstring = this.get(group, roomId, typeName);
		return int.Parse(intstring);
	}
	//get
	public override int getInt(int num, string typeName){
		string intstring = this.get(num, typeName);
		return int.Parse(intstring);
	}
	//get
	public override float getFloat(int num, string typeName){
		string floatstring = this.get(num, typeName);
		return float.Parse(floatstring, CultureInfo.InvariantCulture);
	}
	/// <summary>
	/// Integer cells parse as well; for example, coreLife of group 2, room 20005 gives 430f. A
	/// missing row makes float.Parse throw FormatException, and an unknown column returns -1f.
	/// </summary>
	public float getFloat(int group, int roomId, string typeName){
		// Example: getFloat(1, 20007, "attackInterval") reads "1.5" and returns 1.5, whatever
		// the device's culture.
		string floatstring = this.get(group, roomId, typeName);
		return float.Parse(floatstring, CultureInfo.InvariantCulture);
	}
}
