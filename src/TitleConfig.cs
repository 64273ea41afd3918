using UnityEngine;


/// <summary>
/// One title row; the time field is in hours.
/// </summary>
public class TitleConfig
{
	public uint id;							//称号ID
	public string  name;						//称号名称
	public string  icon;						//称号图标
	public uint time;						//称号时效(单位：小时)
	/// <summary>
	/// Values listed for condition: 0 quest, 1 achievement exchange, 2 main dungeon top list, 3
	/// team dungeon top list, 4 boss kill.
	/// </summary>
	public uint condition;					//获取途径(1：成就兑换，0：任务，2：主线副本TOP榜，3：组队副本TOP榜，4：击杀BOSS)
	public uint param1;
	public uint param2;
	public uint param3;
	public uint property1;					//获取属性1
	public uint value1;						//属性对应的值1
	public uint property2;					//获取属性2
	public uint value2;						//属性对应的值2
	public uint property3;					//获取属性3
	public uint value3;					//属性对应的值3
}
