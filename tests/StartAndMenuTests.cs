using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class StartAndMenuTests : EngineTest
{
	[Fact]
	public void GameStartOpensTheStartMenuWithMusicAndKeepsOneOfEachManager()
	{
		Host.Prefab("uGUIMenus/MainMenu").tag = "MainMenu";
		new GameObject("SceneSwitcher").AddComponent<SwitchScene>();
		Host.RunFrames(1);

		Assert.NotNull(GameObject.FindWithTag("MainMenu"));
		AudioSource music = SoundManager.Instance.GetComponentsInChildren<AudioSource>().Single(s => s.clip && s.clip.name == "MenuMusic");
		Assert.True(music.isPlaying && music.loop);

		GameManager game = GameManager.Instance;
		Application.LoadLevel("MenuScene");
		Host.RunFrames(1);
		new GameObject("SceneSwitcher").AddComponent<SwitchScene>();
		Host.RunFrames(1);

		Assert.Same(game, GameManager.Instance);
		Assert.Single(Host.FindAll<GameManager>());
		Assert.Single(Host.FindAll<SoundManager>());
		Assert.Single(Host.FindAll<MenuManager>());
		Assert.NotNull(GameObject.FindWithTag("MainMenu"));
	}
}
