using System;
using System.IO;
using UI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

using Assert = Xunit.Assert;

/// <summary>
/// Each test starts from an empty engine (no objects, scenes or registered prefabs) and an empty
/// PlayerPrefs file of its own, with the game's log captured.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Console.SetOut(log);
		Engine.Reset();
		Engine.ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		Engine.PlayerPrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".json");
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 1;
		ResetSingleton<Player>();
		ResetSingleton<GameData>();
		// The game's statics as a fresh start has them: the config chosen on the about-level screen
		// (kept by name for the next level loaded), the game speed and the discount offer.
		var statics = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
		typeof(Waves.WaveConfig).GetField("_levelConfigName", statics).SetValue(null, null);
		typeof(HUD.SpeedMultiplier).GetField("_multiplier", statics).SetValue(null, 1f);
		UI.UIDiamondDiscount.shouldLoad = false;
	}

	public virtual void Dispose()
	{
		Engine.Reset();
		Console.SetOut(console);
		File.Delete(Engine.PlayerPrefsFile);
	}

	/// <summary>What the game logged since the test began.</summary>
	protected string Log { get { return log.ToString(); } }

	/// <summary>Fails when the game logged an exception (the engine logs them and goes on).</summary>
	protected void AssertNoException()
	{
		Assert.DoesNotContain("Exception:", Log);
	}

	/// <summary>Forgets the plain singleton of type T, so the next use makes a new one.</summary>
	protected static void ResetSingleton<T>() where T : class, new()
	{
		typeof(Singleton<T>).GetField("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
	}

	/// <summary>The first scene's object, as the host creates it: GameInitializator and GameController.</summary>
	protected static GameObject Boot()
	{
		GameObject first = new GameObject("GameController");
		first.AddComponent<GameInitializator>();
		first.AddComponent<GameController>();
		return first;
	}

	/// <summary>A new object carrying component T, under the parent when one is given.</summary>
	protected static T Make<T>(string name, Component parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	protected static void Run(float seconds) { Engine.RunSeconds(seconds); }

	/// <summary>A new empty object under the parent.</summary>
	protected static GameObject Child(string name, Component parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>The loading scene: LoadingController with its curtain halves, indicator, tips and play button.</summary>
	public static void RegisterLoadingScene()
	{
		Engine.RegisterScene(LoadingController.sceneName, () =>
		{
			LoadingController loading = Make<LoadingController>("UILoading");
			loading.content = Child("Content", loading);
			loading.backgroundDownPart = Child("BackgroundDown", loading.content.transform).transform;
			loading.backgroundUpPart = Child("BackgroundUp", loading.content.transform).transform;

			UILoadingIndicator indicator = Make<UILoadingIndicator>("LoadingIndicator", loading.content.transform);
			indicator.container = Child("Container", indicator);
			indicator.content = Make<tk2dTiledSprite>("Bar", indicator.container.transform);
			indicator.percents = Make<tk2dTextMesh>("Percents", indicator.container.transform);
			loading.loadingIndicator = indicator;

			UILoadingTips tips = Make<UILoadingTips>("Tips", loading.content.transform);
			tips.bloodPlateSprite = Make<tk2dSprite>("BloodPlate", tips);
			tips.tipsBackground = Make<tk2dSprite>("TipsBackground", tips);
			tips.tipsContainer = Child("TipsContainer", tips).transform;
			loading.tips = tips;

			UILoadingPlayButton play = Make<UILoadingPlayButton>("PlayButton", loading.content.transform);
			play.content = Child("Content", play);
			play.stars = Child("Stars", play.content.transform).transform;
			play.playButton = Make<tk2dUIItem>("Play", play.content.transform);
			play.content.SetActive(false);	// as the scene holds it: hidden until a level's HUD shows PLAY
			loading.playButton = play;
		});
	}
}
