/*
 * Banner entry read from JSON, where a missing or null url becomes empty. handleUrl then replaces
 * the [channel], [appversion], [apptype], [ostype] and [token] placeholders with name=value pairs
 * taken from the static app data and the current user.
 */
using UnityEngine;
using LitJson;

public class ParentBannerItem
{
    public string advId;
    public string type;
    public string url;
    public string picUrl;

    public ParentBannerItem()
    {
    }

    public void initFromJson(JsonData json)
    {
        this.advId = json["advId"].ToString();
        this.type = json["type"].ToString();
        this.url = !json.Keys.Contains("url") || json["url"]==null?string.Empty:json["url"].ToString();
        this.picUrl = json["picUrl"].ToString();
		this.handleUrl ();
    }
	
	public void handleUrl ()
	{
		// An empty url is left unchanged, so banners without a link skip the replacements.
		if (url != null && url != string.Empty) {
			this.url = this.url.Replace ("[channel]","channel=" + ParentStaticData.getInstance().APP_CHANEL);
			this.url = this.url.Replace ("[appversion]","appversion=" + Application.version);
			this.url = this.url.Replace ("[apptype]","apptype=" + ParentStaticData.getInstance().App_Type);
			this.url = this.url.Replace ("[ostype]","ostype=" + ParentStaticData.getInstance().OS_Type);
			this.url = this.url.Replace ("[token]","token=" + ParentUser.getInstance().Token);
		}
	}
}
