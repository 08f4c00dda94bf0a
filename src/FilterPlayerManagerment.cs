/*
 * Keeps blocked player uids in PlayerPrefs under "FilterPlayerData" as a '#'-separated string that
 * starts with a "0000" head, plus a cached list of their FriendInfo. Loading the key asks
 * FriendsFPort to look up each stored uid. addFilterPlayerInfo parses a returned array into the
 * cache, and getFilterPlayerData copies the cache into an array. Adding a uid appends it to the
 * key and looks it up; cancelling one rewrites the key and reloads.
 */
using UnityEngine;
using System.Collections.Generic;

public class FilterPlayerManagerment
{
	public static FilterPlayerManagerment Instance {
		get 
		{
			return SingleManager.Instance.getInstance<FilterPlayerManagerment>();
		}
	}
	
	private FriendInfo[] filterPlayers;
	
	private List<FriendInfo> lists = new List<FriendInfo>();
	
	
	bool isSearch = false;
	
	public FilterPlayerManagerment()
	{
		init();
	}
	
	private void init()
	{
		if (!PlayerPrefs.HasKey ("FilterPlayerData")) 
		{
			// Seeds the key with the head so every uid follows a '#' and the loops can skip index
			// 0.
			PlayerPrefs.SetString("FilterPlayerData","0000");
		}
		getFilterData();
	}
	
	public  void getFilterData()
	{
		// Cleared first so a reload rebuilds the cache rather than adding to the old entries.
		lists.Clear();
		string filterData = PlayerPrefs.GetString ("FilterPlayerData");
		string[] entries = filterData.Split ('#');
		FriendsFPort port = FPortManager.Instance.getFPort ("FriendsFPort") as FriendsFPort;
		// Fewer than two segments means only the "0000" head is stored, so there is nothing to
		// look up.
		if(entries.Length<2)
		{
			return;
		}
		
		for (int i = 1; i < entries.Length; i++) {
			port.findFriendFilter(0,entries[i],null);
		}
	}
	
	private void addFilterData(string uid)
	{
		FriendsFPort port = FPortManager.Instance.getFPort ("FriendsFPort") as FriendsFPort;
		port.findFriendFilter(0,uid, null );
	}
	
	public  bool  isOtherPlayer(string uid)
	{
		return UserManager.Instance.self.uid != uid ;
	}
	
	public bool checkIsFilter(string uid)
	{
		string filterData = PlayerPrefs.GetString ("FilterPlayerData");
		string[] entries = filterData.Split ('#');
		foreach (var item in entries) {
			if(item == uid)
				return true;
		}
		return false;
	}
	
	public void setSearchState(bool flag)
	{
		isSearch = flag;
	}
	
	public FriendInfo[] getFilterPlayerData()
	{
		if (isSearch)
		{
			// While search state is on, this returns the friend request list from
			// FriendsManagerment instead of the blocked players.
			return FriendsManagerment.Instance.getRequestFriendList();
		}
		createFilterPlayerData ();
		return filterPlayers;
	}
	
	public  void addFilter(string uid,CallBack callback)
	{
		if (!checkIsFilter (uid)) {
			PlayerPrefs.SetString ("FilterPlayerData", PlayerPrefs.GetString ("FilterPlayerData") + "#" + uid);
			addFilterData(uid);
		}
		
		if(callback != null)
		{
			callback();
		}
	}
	
	public  void cancelFilter(string uid)
	{
		string filterData = PlayerPrefs.GetString ("FilterPlayerData");
		string[] entries = filterData.Split ('#');
		filterData = "0000";
		// Index 0 is the old head, which is replaced by the fresh one; for example, "0000#a#b"
		// cancelling "a" becomes "0000#b".
		for (int i = 1;i < entries.Length; i++) {
			if(entries[i] == uid)
				continue;
			filterData += "#" + entries[i];
		}
		PlayerPrefs.SetString ("FilterPlayerData", filterData);
		getFilterData ();
	}
	
	public  void addFilterPlayerInfo(ErlArray ea)
	{
		if(ea.Value.Length<1)
		{
			return ;
		}
		
		{
			FriendInfo friendsInfo;
			ErlArray earr = ea.Value[0] as ErlArray;
			if(UserManager.Instance.self.uid == earr.Value[0].getValueString() ) // 过滤了自己
			{
				return;
			}
			friendsInfo = new FriendInfo();
			friendsInfo.parseArray(earr);
			lists.Add(friendsInfo);
		}
	}
	
	private void createFilterPlayerData()
	{
		filterPlayers = null;
		filterPlayers = new FriendInfo[lists.Count];
		for (int i = 0; i < lists.Count; i++) {
			filterPlayers[i] = lists[i];
		}
	}
}
