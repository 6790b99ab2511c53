// Stand-in for the Android SDK bridge (sign-in, payment, analytics, device). There is no device here:
// each call writes what it was sent to the console, and nothing is ever reported back as signed in
// or paid.
using System;

namespace TELROLIX.Native
{
	public class AndroidNativeCallerImpl
	{
		public static void loadDeviceInfo() { send("loadDeviceInfo"); }
		public static void login() { send("login"); }
		public static void pay(string[] payInfo) { send("pay", payInfo); }
		public static void logout() { send("logout"); }
		public static void accountSwitch() { send("accountSwitch"); }
		public static void quit() { send("quit"); }
		public static void showToolBar() { send("showToolBar"); }
		public static void hideToolBar() { send("hideToolBar"); }
		public static void submitLoginGameRole(string[] roleInfo) { send("submitLoginGameRole", roleInfo); }
		public static void sendDataToTalkingData(string methodName, string[] data) { send("sendDataToTalkingData " + methodName, data); }

		static void send(string call, params string[] args)
		{
			Console.WriteLine("native " + call + " " + string.Join(" ", args));
		}
	}
}
