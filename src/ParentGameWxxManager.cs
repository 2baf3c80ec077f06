/*
 * Holds one game's state in a single instance. It keeps three choice counters, which init resets
 * to 0 on first creation, and getProgressContent joins them as "c1@c2@c3", so 0, 2, 1 gives
 * "0@2@1". initLearnList rebuilds a learn list from JSON, keyed by id, and each entry takes its
 * id, content and videoUrl.
 */
using UnityEngine;
using LitJson;

public class ParentGameWxxManager
{

	private static ParentGameWxxManager instance;

	public DictionaryList<string, ParentGameWxxLearnItem> learnItemList;
	public int choise1;
	public int choise2;
	public int choise3;
	public bool isRight;
	public string rightSoundURL = string.Empty;

	public ParentGameWxxManager ()
	{
	}

	public static ParentGameWxxManager getInstance ()
	{
		if (instance == null) {
			instance = new ParentGameWxxManager ();
			instance.init ();
		}
		return instance;
	}

	public void init ()
	{
		choise1 = 0;
		choise2 = 0;
		choise3 = 0;
	}

	public string getProgressContent ()
	{
		return choise1 + "@" + choise2 + "@" + choise3;
	}

	public void initLearnList(JsonData data)
	{
		learnItemList = new DictionaryList<string, ParentGameWxxLearnItem>();
		
		for (int i=0; i<data.Count;i++) {
			JsonData  item = data[i];
			ParentGameWxxLearnItem wxxItem = new ParentGameWxxLearnItem();
			wxxItem.ID = item["id"].ToString();
			wxxItem.content = item["content"].ToString();
			wxxItem.audioURL = item["videoUrl"].ToString();
			
			learnItemList.Add(wxxItem.ID, wxxItem);
		}
	}
}
