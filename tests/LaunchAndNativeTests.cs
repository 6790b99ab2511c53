using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using FennoDex.Application;
using TELROLIX.Native;

// The game's state is shared (Variables, Time, the cache), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LaunchAndNativeTests
{
	static string sent(Action call)
	{
		// The console is restored in finally so that a throwing call cannot leave later tests
		// writing into this buffer.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			call();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString().Trim();
	}

	[Fact]
	public void awakeHoldsACopyOfTheSceneUnderTheLauncherAtItsOrigin()
	{
		StartLauncher launcher = Scenes.buildLaunch();
		Transform launch = launcher.transform.Find("Launch");
		// Launch is a copy, not the scene object itself.
		Assert.NotSame(launcher.currentScene, launch.gameObject);
		Assert.NotNull(launch.Find("ui"));
		Assert.Equal(0f, launch.position.x);
		Assert.Equal(0f, launch.position.y);
	}

	[Fact]
	public void payInfoIsSentAsKeyValueEntries()
	{
		Assert.Equal("native pay id=p1 price=6", sent(() => NativeCaller.sdkPay(new Dictionary<string, string> { { "id", "p1" }, { "price", "6" } })));
		// Null pay info sends nothing at all.
		Assert.Equal("", sent(() => NativeCaller.sdkPay(null)));
		Assert.Equal("native logout", sent(NativeCaller.logout));
	}

	[Fact]
	public void theRoleReportIsBuiltFromTheProfileAndWorld()
	{
		Scenes.fillServerData();
		string login = sent(() => NativeCaller.submitLoginGameRole("1"));
		// Data type 1 reports roleLevelMTime as -1.
		Assert.Equal("native submitLoginGameRole dataType=1 roleId=1001 roleName=Ann roleLevel=12 zoneId=7 zoneName=East balance=80 partyName= vipLevel=2 roleCTime=1700000000 roleLevelMTime=-1", login);

		string levelUp = sent(() => NativeCaller.submitLoginGameRole("3"));
		// Type 3 stamps the current Unix time in seconds, checked to within 5 s.
		long levelTime = long.Parse(Regex.Match(levelUp, "roleLevelMTime=(\\d+)").Groups[1].Value);
		Assert.InRange(levelTime, DateTimeOffset.Now.ToUnixTimeSeconds() - 5, DateTimeOffset.Now.ToUnixTimeSeconds());

		FennoDexApplication.Instance.Variables["DPlayerProfile"] = null;
		// Without a profile no report is sent.
		Assert.Equal("", sent(() => NativeCaller.submitLoginGameRole("1")));
	}
}
