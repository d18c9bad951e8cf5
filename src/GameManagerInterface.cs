/*
 * Sends two JSON requests to the game server as Unity coroutines and leaves the parsed results in
 * static fields that the caller reads after it is notified. Each request clears the shared result
 * fields, posts a UTF-8 JSON body, and waits for the WWW response. It then parses the reply into
 * an RMD (rc, msg, data) and stores rc in ret. In every case, success or failure, it then calls
 * SendMessage on the given object. After notification, a ret of -1 means a network error or an
 * unparsed reply, and 0 means success.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class GameManagerInterface {
	
	public const string Server = "http://game.example:8080/games3/api?func=";
	
	public static int gameid = 2;//游戏ID
	public static string session = null;
	
	public static string good_id = null;
	
	public static ArrayList usersArray = new ArrayList();
	
	public static ArrayList rankUsersArray = new ArrayList();
	
	public static int ret = -1;
	
	public static RMD rmd = null;
	
	/// <summary>
	/// Puts all result fields back to their empty state. Every request calls this first, so results
	/// must be read before the next request begins.
	/// </summary>
	private void Reset()
	{
		good_id = null;
		usersArray = new ArrayList();
		rankUsersArray = new ArrayList();
		ret = -1;
	}
	
	private void Reset2()
	{
		good_id = null;
		usersArray = new ArrayList();
		rankUsersArray = new ArrayList();
		ret = -1;
	}
	
	/// <summary>
	/// Must be run with StartCoroutine. On success good_id holds the server's good id, and method
	/// on go is called whether the request succeeded or not.
	/// </summary>
	public IEnumerator exchangeGood(string code, long gid, GameObject go, string method)
	{//兑换码
	  bool invalidSession = false;
	  if(!invalidSession)
	  {
		Reset();
		
		Hashtable data = new Hashtable();
		data["code"] = code;
		// Numbers are sent as JSON strings, so a gid of 2 is posted as "2".
		data["gid"] = ""+gid;
		
		string str_params = "";
		str_params = JsonMapper.ToJson(data);
		byte[] post_data = System.Text.Encoding.UTF8.GetBytes(str_params);
		
		WWW www_instance = new WWW(Server+"exchangeGood_NS",post_data);
		yield return www_instance;
		
		if (www_instance.error != null)
		{
			Debug.Log(www_instance.error);
			ShowMessage.msg.showMsg(www_instance.error);
		}
		else
		{
			exchangeGoodRet(www_instance.text);
		}
		go.SendMessage(method);
	  }
	}
	private void exchangeGoodRet(string postRet)
	{
		try{
		rmd = getRMD(postRet);
		
		Debug.Log(rmd.rc);
		Debug.Log(rmd.msg);
		Debug.Log(rmd.data);
		
		ret = rmd.rc;
		
		// good_id is set only when rc is 0. Any exception, such as a missing good_id key, leaves
		// it null as Reset left it.
		if(rmd.rc==0)
		{
			JsonData jData = rmd.data;
			good_id = jData["good_id"].ToString();
			
			Debug.Log("good_id:"+good_id);
		}
		}catch(System.Exception){}
	}
	
	public IEnumerator submitScore(int type, int value, int nback, int gid, string devn, int himg, string name, GameObject go, string method)
	{//提交积分，获取NEW_USERS
	  bool invalidSession = false;
	  if(!invalidSession)
	  {
		Reset();
		
		Hashtable data = new Hashtable();
		data["sesn"] = session;
		
		data["type"] = ""+type;//积分类型：1=通用积分，2=充值，3=消费，4=怪名-杀怪数，5=VIP类型-消费金额
		data["value"] = ""+value;//积分值
		data["nback"] = ""+nback;//返回几个名次
		data["gid"] = ""+gid;//游戏id
		data["devn"] = ""+devn;//设备号
		data["himg"] = ""+himg;//头像号
		data["name"] = ""+name;//用户名，UTF8
		
		string str_params = "";
		str_params = JsonMapper.ToJson(data);
		byte[] post_data = System.Text.Encoding.UTF8.GetBytes(str_params);
		
		WWW www_instance = new WWW(Server+"submitScore_NS",post_data);
		yield return www_instance;
		
		if (www_instance.error != null)
		{
			Debug.Log(www_instance.error);
			ShowMessage.msg.showMsg(www_instance.error);
		}
		else
		{
			submitScoreRet(www_instance.text);
		}
		go.SendMessage(method);
	  }
	}
	/// <summary>
	/// On rc 0, rankUsersArray gets exactly two entries: [0] is a User carrying only the player's
	/// rank in topn, and [1] is an ArrayList of Users built from items. Three items give Count 2
	/// with [1].Count 3. If items is not an array, [1] is an empty list.
	/// </summary>
	private void submitScoreRet(string postRet)
	{
		try{
		rmd = getRMD(postRet);
		
		Debug.Log(rmd.rc);
		Debug.Log(rmd.msg);
		Debug.Log(rmd.data);
		
		ret = rmd.rc;
		
		if(rmd.rc==0)
		{
			JsonData jdata = rmd.data;
			JsonData jArray = jdata["items"];
			int topn = int.Parse(jdata["topn"].ToString());
			User user = new User();
			Debug.Log("topn:"+topn);
			user.setTopn(topn);
			
			rankUsersArray.Add(user);
			
			ArrayList newUsersArray = new ArrayList();
			if(jArray.IsArray)
			{
				for(int i = 0; i<jArray.Count; i++)
				{
					user = new User();
					user.setUser_id(int.Parse(jArray[i]["id"].ToString()));
					user.setName(jArray[i]["name"].ToString());
					user.setHimg(int.Parse(jArray[i]["himg"].ToString()));
					user.setScore(int.Parse(jArray[i]["score"].ToString()));
					// Each entry's idx goes into topn, so topn means a rank in both kinds of
					// entry.
					user.setTopn(int.Parse(jArray[i]["idx"].ToString()));
					
					newUsersArray.Add(user);
				}
			}
			
			rankUsersArray.Add(newUsersArray);
			
			Debug.Log(rankUsersArray.Count);
		}
		}catch(System.Exception){}
	}
	
	/// <summary>
	/// Assigns the static rmd as well as returning it. If parsing fails, fields set before the
	/// failure remain, and rc stays -1 when it could not be read, so an unparsed reply never reads
	/// as success.
	/// </summary>
	private RMD getRMD(string postRet)
	{
		rmd = new RMD();
		try{
		JsonData jd = JsonMapper.ToObject(postRet);
		rmd.setRc(int.Parse(jd["rc"].ToString()));
		rmd.setMsg(jd["msg"].ToString());
		rmd.setData(jd["data"]);
		}catch(System.Exception){}
		return rmd;
	}
}

/// <summary>
/// Holds one parsed server reply. rc starts at -1, so an unset reply never looks like success (0).
/// </summary>
public class RMD
{
	public int rc=-1;
	public string msg;
	public JsonData data;
	
	public void setRc( int rc)
	{
		this.rc = rc;
	}
	
	public void setMsg(string msg)
	{
		this.msg = msg;
	}
	
	public void setData(JsonData data)
	{
		this.data = data;
	}
}
