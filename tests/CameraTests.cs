using System;
using UnityEngine;
using Xunit;
using FennoDex.Application;

public class CameraTests
{
	static HomeController buildHome()
	{
		Scenes.fillServerData();
		return Scenes.buildHome();
	}

	static void glide(HomeController home, CameraState state)
	{
		home.cameraInst.fsm.pushState(state, true);
		// 200 frames of 0.02 s give each glide 4 s to finish and pop itself.
		for (int i = 0; i < 200; i++) {
			Scenes.frame(home.gameObject, 0.02f);
		}
	}

	// Floors lie 400 apart below the surface, and the floor glides stop a quarter view (160) past
	// their floor; the door is at the origin, the shop at x -500, the last building at x 1500.
	[Theory]
	[InlineData(typeof(CameraBottomState), 0, 0, 0, -1760)]
	[InlineData(typeof(CameraFriendBoxState), 0, 0, 0, -960)]
	[InlineData(typeof(CameraHomeState), 1000, -100, 0, -100)]
	[InlineData(typeof(CameraIdleDungeon), 0, 0, 0, -1760)]
	[InlineData(typeof(CameraRightState), 0, 0, 1500, 0)]
	[InlineData(typeof(CameraShopState), 0, 0, -500, 0)]
	public void eachGlideRunsToItsTarget(Type state, int x, int y, int endX, int endY)
	{
		HomeController home = buildHome();
		home.cameraInst.moveCamera(x, y);
		glide(home, (CameraState)Activator.CreateInstance(state));
		// The accepted window is up to 60 short of the target and never beyond it.
		Assert.InRange(home.cameraTrans.position.x, endX - 60, endX);
		Assert.InRange(home.cameraTrans.position.y, endY - 60, endY);
		// A finished glide releases the button check and pops, leaving no state.
		Assert.False(home.cameraInst.CheckButton);
		Assert.Null(home.cameraInst.fsm.getCurState());
	}

	[Theory]
	[InlineData(typeof(CameraHomeState), 1000, -100, 0)]
	[InlineData(typeof(CameraShopState), 0, 0, -500)]
	public void aSecondEntryGlidesAgain(Type state, int x, int y, int endX)
	{
		HomeController home = buildHome();
		CameraState glideState = (CameraState)Activator.CreateInstance(state);
		// The same state object is entered twice, so a second entry must glide again.
		for (int i = 0; i < 2; i++) {
			home.cameraInst.moveCamera(x, y);
			glide(home, glideState);
			Assert.InRange(home.cameraTrans.position.x, endX - 60, endX);
		}
	}

	[Fact]
	public void theFriendBoxGlideCyclesTheBoxFloors()
	{
		HomeController home = buildHome();
		glide(home, new CameraFriendBoxState());
		// The box floor counter advances to 1 here and wraps to 0 on the next glide.
		Assert.Equal(1, FennoDexApplication.Instance.Variables["friendBoxLayer"]);
		glide(home, new CameraFriendBoxState());
		Assert.InRange(home.cameraTrans.position.y, -1820, -1760);
		Assert.Equal(0, FennoDexApplication.Instance.Variables["friendBoxLayer"]);
	}

	[Fact]
	public void aGlideWithNothingToReachPopsItself()
	{
		HomeController home = buildHome();
		// Without this variable the glide has no floor to reach, so it pops in its first frame
		// without moving the camera.
		FennoDexApplication.Instance.Variables.Remove("haveBoxDungeonLayer");
		home.cameraInst.fsm.pushState(new CameraFriendBoxState(), true);
		Scenes.frame(home.gameObject, 0.02f);
		Assert.Null(home.cameraInst.fsm.getCurState());
		Assert.Equal(0f, home.cameraTrans.position.y);
	}

	[Fact]
	public void clearingTheMachineResetsTheCamera()
	{
		HomeController home = buildHome();
		home.cameraInst.fsm.pushState(new CameraIdleDungeon(), true);
		Scenes.frame(home.gameObject, 0.02f);
		// Set by hand so that clearing the machine visibly resets it.
		home.cameraInst.isDraging = true;
		home.cameraInst.fsm.clearState();
		Assert.Null(home.cameraInst.fsm.getCurState());
		Assert.False(home.cameraInst.CheckButton);
		Assert.False(home.cameraInst.isDraging);
	}
}
