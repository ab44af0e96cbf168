using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The loading, splash and menu scenes, effects, decals and ad settings, each scene built
/// as the host would build it.
/// </summary>
public class SceneTests
{
	public SceneTests()
	{
		EngineHost.Reset();
	}

	static GUITexture Gui(string name, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		return go.AddComponent<GUITexture>();
	}

	[Fact]
	public void LoadingCyclesTheCaptionsAndLoadsTheLevelAfterOneSecond()
	{
		GUITexture[] captions = new GUITexture[5];
		for (int i = 0; i < 5; i++)
			captions[i] = Gui(i == 0 ? "loadingtxt" : "loadingtxt" + i, 0.3f, 0.2f);
		Loading.levelName = "Level2";
		Loading loading = new GameObject("Loading").AddComponent<Loading>();
		loading.LoadingTexture = Gui("Loading_bg", 0f, 0f);

		int[] shown = new int[6];
		string[] loaded = new string[6];
		EngineHost.Run(0.125f);
		for (int sample = 0; sample < 6; sample++)
		{
			shown[sample] = Array.FindIndex(captions, c => c.enabled);
			loaded[sample] = Application.loadedLevelName;
			EngineHost.Run(0.25f);
		}
		Assert.Equal(new[] { 1, 2, 3, 4, 0, 1 }, shown);
		Assert.Equal(new[] { "", "", "", "", "Level2", "Level2" }, loaded);
		Assert.Equal(new Rect(0, 0, 1280, 800), loading.LoadingTexture.pixelInset);
	}

	[Fact]
	public void LoadingPageFitsItsTexturesAndLoadsTheLevel()
	{
		Screen.width = 1920;
		Screen.height = 1200;
		Gui("Title", 0.3f, 0.6f).pixelInset = new Rect(10, 20, 640, 100);
		Gui("Loading_bg", 0f, 0f).pixelInset = new Rect(0, 0, 1280, 800);
		LoadingPage.levelName = "Level3";
		new GameObject("LoadingPage").AddComponent<LoadingPage>();
		EngineHost.Frame(1f / 60f);
		Assert.Equal(new Rect(15, 30, 960, 150), GameObject.Find("Title").guiTexture.pixelInset);
		Assert.Equal(new Rect(0, 0, 1920, 1200), GameObject.Find("Loading_bg").guiTexture.pixelInset);
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void SplashFillsTheScreenUntilTheMenuIsLoaded()
	{
		Gui("Title", 0.3f, 0.6f).pixelInset = new Rect(0, 0, 640, 100);
		GameObject splash = new GameObject("Splash");
		SplasLoading s = splash.AddComponent<SplasLoading>();
		s.SplasScreen = splash.AddComponent<GUITexture>();
		Application.LoadLevel("Splash");
		EngineHost.Run(1f);
		Assert.Equal(new Rect(0, 0, 1280, 800), s.SplasScreen.pixelInset);
		Assert.NotNull(GameObject.Find("Splash"));

		Application.LoadLevel("Menu");
		EngineHost.Frame(1f / 60f);
		Assert.Null(GameObject.Find("Splash"));
	}

	static Store_RS Store()
	{
		new GameObject("InApps").AddComponent<IGamesInApps>().allSkus = new[] { "noads", "alltrucks", "levelsandtrucks" };
		Store_RS store = new GameObject("Store").AddComponent<Store_RS>();
		store.Btn_Buy_NoAds = Gui("NoAds", 0.1f, 0.1f);
		store.Btn_Buy_UnLckAllTrucks = Gui("AllTrucks", 0.4f, 0.1f);
		store.Btn_Buy_UnLckLvlnTrucks = Gui("LevelsAndTrucks", 0.7f, 0.1f);
		foreach (GUITexture button in new[] { store.Btn_Buy_NoAds, store.Btn_Buy_UnLckAllTrucks, store.Btn_Buy_UnLckLvlnTrucks })
			button.pixelInset = new Rect(0, 0, 200, 80);
		EngineHost.Frame(1f / 60f);
		return store;
	}

	[Fact]
	public void StoreAsksBillingForTheButtonsSkuAndStaysUnpaid()
	{
		PlayerPrefs.SetString("NoAds", "true");
		Store_RS store = Store();
		Assert.False(store.Btn_Buy_NoAds.gameObject.activeSelf);

		string asked = RaceTests.Output(() => RaceScene.Tap(store.Btn_Buy_UnLckAllTrucks));
		Assert.Contains("purchase of alltrucks was not completed", asked);
		Assert.DoesNotContain("Btn_Buy_UnLckLvlnTrucks", asked);
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
		Assert.DoesNotContain("noads", RaceTests.Output(() => RaceScene.Tap(store.Btn_Buy_NoAds)));
	}

	[Theory]
	[InlineData(9, true)]
	[InlineData(10, false)]
	public void StoreHidesTheUnlockButtonsThatAreOwned(int levels, bool levelsButtonShown)
	{
		foreach (string truck in new[] { gameEnum.Truck2UnLocked, gameEnum.Truck3UnLocked, gameEnum.Truck4UnLocked, gameEnum.Truck5UnLocked })
			PlayerPrefs.SetString(truck, "true");
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, levels);
		Store_RS store = Store();
		Assert.True(store.Btn_Buy_NoAds.gameObject.activeSelf);
		Assert.False(store.Btn_Buy_UnLckAllTrucks.gameObject.activeSelf);
		Assert.Equal(levelsButtonShown, store.Btn_Buy_UnLckLvlnTrucks.gameObject.activeSelf);
	}

	[Fact]
	public void SoundButtonTogglesOnlyWhenPressedAndReleasedOnIt()
	{
		GUITexture button = Gui("Sound", 0.9f, 0.9f);
		button.pixelInset = new Rect(0, 0, 80, 80);
		Sound_RS sound = button.gameObject.AddComponent<Sound_RS>();
		sound.Sound_Btn = button;
		sound.Sound_On_Texture = new Texture { name = "on" };
		sound.Sound_Off_Texture = new Texture { name = "off" };
		EngineHost.Frame(1f / 60f);

		RaceScene.Tap(button);
		Assert.False(Sound_RS.Sound);
		Assert.Equal("off", button.texture.name);
		Assert.Equal(0f, AudioListener.volume);

		RaceScene.Touch(button, true);
		EngineHost.Frame(1f / 60f);
		Input.mousePosition = Vector3.zero;
		Input.SetMouseButton(false);
		EngineHost.Frame(1f / 60f);
		Assert.False(Sound_RS.Sound);

		RaceScene.Tap(button);
		Assert.True(Sound_RS.Sound);
		Assert.Equal("on", button.texture.name);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void MenuTruckFollowsItsWaypointsThenStopsOrLoops(bool loop)
	{
		menucarmove truck = new GameObject("Truck").AddComponent<menucarmove>();
		truck.waypoints = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			truck.waypoints[i] = new GameObject("Waypoint" + i).transform;
			truck.waypoints[i].position = new Vector3(i, 0f, 0f);
		}
		truck.loop = loop;
		truck.waypointRadius = 0.05f;

		EngineHost.Run(0.25f);
		Assert.True(menucarmove.tyrestop);
		EngineHost.Run(0.5f);
		Assert.False(menucarmove.tyrestop);
		Assert.InRange(truck.transform.position.x, 1.3f, 1.7f);

		EngineHost.Run(1f);
		Assert.Equal(loop, truck.enabled);
		Assert.InRange(truck.transform.position.x, loop ? 0.3f : 1.9f, loop ? 0.7f : 2f);
	}

	[Theory]
	[InlineData(typeof(MonsterTruckOne), 1, 15.1f, 15.5f)]
	[InlineData(typeof(MonsterTruckTwo), 2, 17.1f, 17.5f)]
	[InlineData(typeof(MonsterTruckThree), 3, 18.3f, 18.5f)]
	[InlineData(typeof(MonsterTruckFour), 4, 19.6f, 19.8f)]
	[InlineData(typeof(MonsterTruckFive), 5, 19.3f, 19.5f)]
	public void MenuTrucksTyresSpinOutsideTheirStoppingStretch(Type script, int number, float stopFrom, float stopTo)
	{
		GameObject truck = new GameObject("Monster_Truck_" + number);
		GameObject tyre = new GameObject("Tyre");
		tyre.tag = "tyres" + number;
		truck.AddComponent(script);
		float[] spun = new float[3];
		float[] xs = { stopFrom - 0.05f, (stopFrom + stopTo) / 2f, stopTo + 0.05f };
		for (int i = 0; i < 3; i++)
		{
			truck.transform.position = new Vector3(xs[i], 0f, 0f);
			tyre.transform.localRotation = Quaternion.identity;
			EngineHost.Frame(0.01f);
			spun[i] = Mathf.Repeat(tyre.transform.localEulerAngles.x + 180f, 360f) - 180f;
		}
		Assert.Equal(new[] { 10f, 0f, 10f }, spun, (a, b) => Math.Abs(a - b) < 0.01f);
	}

	[Fact]
	public void RearViewFacesAwayFromItsTarget()
	{
		RearLookAt rear = new GameObject("RearCamera").AddComponent<RearLookAt>();
		rear.target = new GameObject("Car").transform;
		rear.target.position = new Vector3(1f, 0f, 1f);
		rear.transform.position = new Vector3(4f, 0f, 5f);
		EngineHost.Frame(1f / 60f);
		Assert.True(RaceTests.Near(rear.transform.rotation * Vector3.forward, new Vector3(0.6f, 0f, 0.8f)));
	}

	[Fact]
	public void EffectHelpersRotateAndAimTheirObjects()
	{
		CFX2_AutoRotate spinner = new GameObject("Spinner").AddComponent<CFX2_AutoRotate>();
		GameObject camera = new GameObject("DemoCamera");
		camera.SetActive(false);
		camera.transform.position = new Vector3(10f, 0f, 0f);
		CFX_Demo_RotateCamera orbit = camera.AddComponent<CFX_Demo_RotateCamera>();
		orbit.rotationCenter = new GameObject("Centre").transform;
		CFX_Demo_RandomDir aimed = camera.AddComponent<CFX_Demo_RandomDir>();
		aimed.min = aimed.max = new Vector3(10f, 20f, 30f);
		camera.SetActive(true);
		Assert.True(RaceTests.Near(camera.transform.eulerAngles, new Vector3(10f, 20f, 30f)));

		EngineHost.Run(1f);
		Assert.Equal(40f, spinner.transform.eulerAngles.y, 2);
		Assert.True(RaceTests.Near(camera.transform.position, new Vector3(8.66f, 0f, -5f)));

		CFX_Demo_RotateCamera.rotating = false;
		EngineHost.Run(1f);
		CFX_Demo_RotateCamera.rotating = true;
		Assert.True(RaceTests.Near(camera.transform.position, new Vector3(8.66f, 0f, -5f)));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ShurikenEffectEndsWhenItsParticlesAreDone(bool onlyDeactivate)
	{
		GameObject effect = new GameObject("Effect");
		effect.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;
		EngineHost.Run(1f);
		Assert.True(effect.activeSelf);

		effect.GetComponent<ParticleSystem>().alive = false;
		EngineHost.Run(0.55f);
		Assert.Equal(onlyDeactivate, (bool)effect);
		Assert.False(effect.activeInHierarchy);
		if (!onlyDeactivate)
			return;

		// A pooled effect is switched on again and must end again.
		effect.SetActive(true);
		effect.GetComponent<ParticleSystem>().alive = true;
		EngineHost.Run(1f);
		Assert.True(effect.activeSelf);
		effect.GetComponent<ParticleSystem>().alive = false;
		EngineHost.Run(0.55f);
		Assert.False(effect.activeSelf);
	}

	[Fact]
	public void EffectWithNoChildrenIsDestroyed()
	{
		GameObject effect = new GameObject("Effect");
		GameObject child = new GameObject("Child");
		child.transform.parent = effect.transform;
		effect.AddComponent<CFX_AutodestructWhenNoChildren>();
		EngineHost.Run(0.1f);
		Assert.True(effect);

		UnityEngine.Object.Destroy(child);
		EngineHost.Run(0.05f);
		Assert.False(effect);
	}

	[Fact]
	public void ThreadFixHoldsEmissionForOneFrameThenReplays()
	{
		GameObject effect = new GameObject("Effect");
		GameObject sparks = new GameObject("Sparks");
		sparks.transform.parent = effect.transform;
		ParticleSystem particles = sparks.AddComponent<ParticleSystem>();
		effect.AddComponent<CFX_ShurikenThreadFix>();
		Assert.False(particles.enableEmission);

		EngineHost.Frame(1f / 60f);
		Assert.True(particles.enableEmission);
		Assert.True(particles.isPlaying);
	}

	[Fact]
	public void DecalSystemGivesNewDecalMeshesThisProjectsRenderers()
	{
		DS_Decals decals = new GameObject("Decals").AddComponent<DS_Decals>();
		Edelweiss.DecalSystem.DecalsMeshRenderer renderer = decals.AddDecalsMeshRenderer();
		Assert.IsType<DS_DecalsMeshRenderer>(renderer);
		Assert.Same(decals.transform, renderer.transform.parent);

		DS_SkinnedDecals skinned = new GameObject("SkinnedDecals").AddComponent<DS_SkinnedDecals>();
		Edelweiss.DecalSystem.SkinnedDecalsMeshRenderer skinnedRenderer = skinned.AddSkinnedDecalsMeshRenderer();
		Assert.IsType<DS_SkinnedDecalsMeshRenderer>(skinnedRenderer);
		Assert.Same(skinned.transform, skinnedRenderer.transform.parent);
	}

	[Fact]
	public void AdSettingsAreReadFromTheSettingsXml()
	{
		AdIDs.Admob_ID = null;
		AdIDs.GetAllIDs();
		Assert.Equal("YOUR_ADMOB_ID", AdIDs.Admob_ID);
		Assert.Equal("YOUR_APPODEAL_KEY", AdIDs.AppodealKey);
		Assert.False(AdIDs.IsPortraitGame);
		Assert.Equal(0.5f, AdIDs.NextLevelLoadTime);
		Assert.Equal(2, AdIDs.Xml_ID);
		Assert.Equal("market://details?id=com.example.monstertruck", AdIDs.GameUrl);
	}

	[Fact]
	public void AdSettingsMissingFromTheXmlKeepTheirDefaults()
	{
		File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "partial.xml"), "<allcomman><AdmobID>partial-admob</AdmobID></allcomman>");
		AdIDs.Resources_XML_FileName = "partial";
		AdIDs.AdDelayTime = 45;
		AdIDs.GameName = string.Empty;
		AdIDs.GetAllIDs();
		AdIDs.Resources_XML_FileName = "allcomman";
		Assert.Equal("partial-admob", AdIDs.Admob_ID);
		Assert.Equal(45f, AdIDs.AdDelayTime);
		Assert.Equal(string.Empty, AdIDs.GameName);
	}
}
