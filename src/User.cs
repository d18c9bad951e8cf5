/*
 * Holds one leaderboard entry: id, rank, avatar number, name and score, plus flags for friend and
 * gift requests, all with plain accessors. GameManagerInterface fills it from score replies, where
 * topn carries either the player's own rank or an entry's idx.
 */
using System;

public class User: UnityEngine.Object
{

//用户Id，用于排行中识别行用户	
	public int user_id;
	
//经典自由排行名次	
	public int topn;
	
//附近的用户排行名次类型：1=通用积分，2=充值，3=消费，4=怪名-杀怪数，5=VIP类型-消费金额	
	public int near;
	
//头像图标ID	
	public int himg;
	
//用户昵称	
	public string name;	
	
//用户每种积分的具体数值	
	public int score;
	
	
	/*信息界面*/
	//朋友请求
	public bool bLetterAgreeFriend = false;
	//礼物请求
	public bool bLetterAgreeGiveCoins = false;
	
	//发送好友请求
	public bool bRequestFriend = false;
	/*信息界面*/
	
	public bool isbLetterAgreeFriend() {
		return bLetterAgreeFriend;
	}

	public void setbLetterAgreeFriend(bool bLetterAgreeFriend) {
		this.bLetterAgreeFriend = bLetterAgreeFriend;
	}

	public bool isbLetterAgreeGiveCoins() {
		return bLetterAgreeGiveCoins;
	}

	public void setbLetterAgreeGiveCoins(bool bLetterAgreeGiveCoins) {
		this.bLetterAgreeGiveCoins = bLetterAgreeGiveCoins;
	}

	public void setbRequestFriend(bool bRequestFriend) {
		this.bRequestFriend = bRequestFriend;
	}
	
	public int getHimg() {
		return himg;
	}

	public void setHimg(int himg) {
		this.himg = himg;
	}

	public int getNear() {
		return near;
	}

	public void setNear(int near) {
		this.near = near;
	}

	public int getUser_id() {
		return user_id;
	}

	public void setUser_id(int user_id) {
		this.user_id = user_id;
	}
	
	public int getTopn() {
		return topn;
	}

	public void setTopn(int topn) {
		this.topn = topn;
	}
	
	public string getName() {
		return name;
	}

	public void setName(string name) {
		this.name = name;
	}

	/// <summary>
	/// score has a setter but no getter, so readers use the public field directly.
	/// </summary>
	public void setScore(int score) {
		this.score = score;
	}
}
