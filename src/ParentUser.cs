/*
 * Holds the signed-in parent's profile on a lazily created shared instance, filled from server
 * JSON by initData. Token, name and password are saved to PlayerPrefs through their setters, and
 * the Name and Pwd getters re-read PlayerPrefs on every call. The display strings turn age1, age2,
 * sex and profileID into labels from fixed tables.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class ParentUser{

	public static string[] AGE1STR=new string[]{"学龄前","小学","初中"};
	public static string[] AGESUBSTR1=new string[4]{"婴幼儿","小班","中班","大班"};
	public static string[] AGESUBSTR2=new string[6]{"一年级","二年级","三年级","四年级","五年级","六年级"};
	public static string[] AGESUBSTR3=new string[3]{"初一","初二","初三"};

	static ParentUser instance;

	public enum LoginType{
		NotLogin=0,
		AutoLogin=1,
		Login=2
	}
	//未登录状态
	public const LoginType UserLoginStatus_out = LoginType.NotLogin;
	public bool isLogin;
	public LoginType loginStatus = LoginType.NotLogin;

	public string userID=string.Empty;

	string token = string.Empty;
	
	public int profileID=0;
	private int sex; //0-1 

	public int age1=0;  //0-2
	public int age2=0;


	string name = string.Empty;
	string pwd;
	
	public string nickName = "default";
	public int satisfactionValue = 50;//满意度
	public int guide;
	//重启后重新计算等级
	public float score = 0;//积分

	public int insistValue=0;//坚持值
	
	public int level = 0;//等级

	public ParentUser(){
	} 
	public static ParentUser getInstance() {
		if(instance==null){
			instance = new ParentUser();
		}
		return instance;
	}


	public string Token{
		get{return token;}
		set{
			token=value;
			PlayerPrefs.SetString("USER_TOKEN",token);
		}
	}

	/// <summary>
	/// Returns null, not an empty string, when no token has been saved.
	/// </summary>
	public string LocalToken{
		get{
			if(PlayerPrefs.HasKey("USER_TOKEN")){
				return PlayerPrefs.GetString("USER_TOKEN");
			}
			return null;
		}
	}

	public void deleteLocalToken(){
		if(PlayerPrefs.HasKey("USER_TOKEN")){
			PlayerPrefs.DeleteKey("USER_TOKEN");
		}
	}

	public int Sex{

		get{return sex;}
		set{
			sex=value;
		}
	}

	public string SexStr{
		get{
			// 0 maps to the female label, and any other value maps to the male one.
			return sex==0?"女":"男";
		}
	}
	public string Age1Str{
		get{
			// age1 indexes the three school stages, so it must be 0 to 2.
			return AGE1STR[age1];
		}
	}

	public string Age2Str{
		get{
			// age1 picks the table and age2 indexes into it. For example, age1 1 with age2 2 gives
			// index 2 of AGESUBSTR2. The valid age2 range is 0-3, 0-5 or 0-2 for age1 0, 1 or 2.
			string[][] subStrList=new string[][]{AGESUBSTR1,AGESUBSTR2,AGESUBSTR3};
			return subStrList[age1][age2];
		}
	}

	public string ProfileStr{
		get{
			return ParentHallData.ParentProfileName[profileID];
		}
	}

	public string Name{
		get{
			// Reads PlayerPrefs on every call, so a name that initData set only in the field is
			// replaced by the stored value on the next read.
			name=PlayerPrefs.GetString("USER_NAME");
			return name;
		}
		set{
			name=value;
			PlayerPrefs.SetString("USER_NAME",name);
		}
	}
	
	public string Pwd{
		
		get{
			pwd=PlayerPrefs.GetString("USER_PWD");
			return pwd;
		}
		set{
			pwd=value;
			PlayerPrefs.SetString("USER_PWD",pwd);
		}
	}

	public void initData(JsonData jsondata){
		// A key whose value is null falls back to an empty string or 0. guide is set to 1
		// regardless of the data.
		nickName = jsondata["userName"]==null?string.Empty:jsondata["userName"].ToString();
		profileID = jsondata["userPic"]==null?0:int.Parse(jsondata["userPic"].ToString());
		age1 = jsondata["ageType1"]==null?0:int.Parse(jsondata["ageType1"].ToString());
		age2 = jsondata["ageType2"]==null?0:int.Parse(jsondata["ageType2"].ToString());
		sex = jsondata["sex"]==null?0:int.Parse(jsondata["sex"].ToString());
		name = jsondata["tel"]==null?string.Empty:jsondata["tel"].ToString();
		guide=1;
		satisfactionValue = jsondata["satisfaction"]==null?0:int.Parse(jsondata["satisfaction"].ToString());
		score = jsondata["userScore"]==null?0:float.Parse(jsondata["userScore"].ToString());
		insistValue = jsondata["persist"]==null?0:int.Parse(jsondata["persist"].ToString());
		level = jsondata["level"]==null?0:int.Parse(jsondata["level"].ToString());
	}

}
