/*
 * Keeps app-wide data from server JSON in one lazily created instance. initAdvListFromJson
 * rebuilds the banner list item by item through ParentBannerItem.initFromJson.
 * initUpdateInfoFromJson reads the update type, download link and notes, and each call replaces
 * the earlier values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class ParentApp
{
	private static ParentApp instance = null;
    public List<ParentBannerItem> bannerList;
    public string updateUrl = string.Empty;
    public int updateType;
	public string[] updateInfo;
	public bool isYunwaInit;

	public static ParentApp getInstance()
	{
		if (instance == null)
		{
			instance = new ParentApp ();
		}
		return instance;
	}

	public void initAdvListFromJson(JsonData json)
    {
        this.bannerList = new List<ParentBannerItem>();
        int _count = json.Count;
        for (int i=0;i<_count;i++)
        {
            ParentBannerItem _info = new ParentBannerItem();
            _info.initFromJson(json[i]);
            this.bannerList.Add(_info);
        }
    }

	public void initUpdateInfoFromJson(JsonData json)
	{
		this.updateType = int.Parse(json["updateType"].ToString());
		this.updateUrl = json["downloadUrl"].ToString();
		// The notes split on '|', so "a|b" gives two lines and an empty content gives one empty
		// line.
		updateInfo = (json["content"].ToString()).Split(new char[]{'|'});
	}
}
