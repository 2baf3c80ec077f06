/*
 * A lazily created single instance that holds app identifiers as strings. getInstance calls init
 * only on first creation, and init sets OS_Type to "1"; an instance built directly leaves OS_Type
 * null.
 */
using UnityEngine;

public class ParentStaticData{
	private static ParentStaticData instance;
							//0ios;1android;2debug
	public string OS_Type;
	public string App_Type="5";
	public string APP_CHANEL = "yingyonghui";
	

	public ParentStaticData()
	{
	}

	public static ParentStaticData getInstance()
	{
		if(instance==null)
		{
			instance = new ParentStaticData();
			instance.init();
		}
		return instance;
	}


	public void init()
	{
		OS_Type = "1";
	}
	
}
