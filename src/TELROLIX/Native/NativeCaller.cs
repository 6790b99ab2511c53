/*
 * Static entry points that forward to AndroidNativeCallerImpl. Payment data and role data are
 * flattened from dictionaries into "key=value" string arrays in key-enumeration order.
 */
using UnityEngine;
using System;
using FennoDex.Application;
using com.model.thrift.game;
using com.model.thrift.global;
using System.Collections.Generic;
using FennoDex.Util;

namespace TELROLIX.Native
{
	public class NativeCaller
	{
		public NativeCaller ()
		{
		}
		
		public static void loadDeviceInfo(){
			AndroidNativeCallerImpl.loadDeviceInfo();
		}
		
		public static void sdkLogin()
		{
			AndroidNativeCallerImpl.login();
		}
		public static void sdkPay(Dictionary<string,string> payInfo)
		{
			// A null payInfo sends nothing; an empty one sends an empty array.
			if (payInfo == null) {
				return;
			}
			string[] paraStr = new string[payInfo.Count];
			int i = 0;
			foreach(string key in payInfo.Keys)
			{
				string value = payInfo[key];
				paraStr[i++] = key + "=" + value;
			}
			AndroidNativeCallerImpl.pay(paraStr);	
		}
		
		public static void logout(){
			AndroidNativeCallerImpl.logout();
		}
		
		public static void accountSwitch(){
			AndroidNativeCallerImpl.accountSwitch();
		}
		
		public static void quit(){
			AndroidNativeCallerImpl.quit();
		}
		public static void requestProducts()
		{
			
		}
		
		public static void showToolBar(){
			AndroidNativeCallerImpl.showToolBar();
		}
		
		public static void hideToolBar(){
			AndroidNativeCallerImpl.hideToolBar();
		}
		
		public static void submitLoginGameRole(string dataType){
			DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile; 
			DWorld world = FennoDexApplication.Instance.Variables["world"] as DWorld;
			// Without a player profile, nothing is sent.
			if (profile == null) {
				return;
			}
			Dictionary<string,string> info = new Dictionary<string,string>();
			info.Add("dataType", dataType);
			info.Add("roleId",profile.Id_I);
			info.Add("roleName",profile.NickName_K);
			info.Add("roleLevel",profile.Level.ToString());
			info.Add("zoneId",world.Id_I);
			info.Add("zoneName",world.Name);
			// balance is read from slot 1 of CurRes.
			info.Add("balance",profile.CurRes[1].ToString());
			info.Add("partyName",string.Empty);
			info.Add("vipLevel",profile.VipLevel.ToString());
			// RegisterTime is divided by 1000, as is the local time below.
			info.Add("roleCTime",(profile.RegisterTime/1000).ToString());
			
			// Only dataType "3" sends the current local time divided by 1000 and cast to long;
			// every other type sends "-1".
			if(dataType.Equals("3")){
				string roleLevelMTime = ((long)(FennoDexApplication.Instance.getLocalTime()/1000)).ToString();
				info.Add("roleLevelMTime",roleLevelMTime);
			}else{
				info.Add("roleLevelMTime","-1");//角色等级变化时间
			}
			
			// The eleven keys added above become eleven "key=value" entries.
			string[] paraStr = new string[info.Count];
			int i = 0;
			foreach(string key in info.Keys)
			{
				string value = info[key];
				paraStr[i++] = key + "=" + value;
			}
			
			AndroidNativeCallerImpl.submitLoginGameRole(paraStr);
		}
		
		public static void sendDataToTalkingData(string methodName,string[] data){
			AndroidNativeCallerImpl.sendDataToTalkingData(methodName, data);
		}
	}
}
