/*
 * Drives the title, registration, registration gate and soldier choice scenes and checks the scene
 * loads, PlayerPrefs keys and drawn texts each one produces. Each test opens a scene by name, then
 * feeds it taps, key clicks or waited time and reads Application.loadedLevelName and the prefs;
 * the base class gives every test a fresh prefs file, so keys set here never reach another test.
 */
using System.Globalization;
using System.Threading;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void TitleTapShowsTheWaitAndLoadsRegistrationMoreThanASecondLater()
	{
		Host.Open("Title");
		Host.Tap(GameObject.Find("StartButton"));
		Assert.False(GameObject.Find("StartButton").GetComponent<Renderer>().enabled);
		Assert.False(GameObject.Find("Text3d").GetComponent<Renderer>().enabled);
		Assert.True(Shows("Wait for game loading..."));
		// The two waits straddle the load: the title is still loaded after 1.5 s and registration
		// is loaded after 2.1 s in total.
		Host.Wait(1.5f);
		Assert.Equal("Title", Application.loadedLevelName);
		Host.Wait(0.6f);
		Assert.Equal("Registry", Application.loadedLevelName);
	}

	[Fact]
	public void TitleSendsARegisteredPlayerToTheGameAndDropsAShortName()
	{
		PlayerPrefs.SetString("nm_Usuario", "Soldier");
		PlayerPrefs.SetString("cd_Usuario", "7");
		Host.Open("Title");
		Host.Tap(GameObject.Find("StartButton"));
		Host.Wait(2.1f);
		Assert.Equal("SelectSoldier", Application.loadedLevelName);

		// "Ana" has three letters; one frame of the title with this name removes both user keys.
		PlayerPrefs.SetString("nm_Usuario", "Ana");
		Host.Open("Title");
		Host.Frame();
		Assert.False(PlayerPrefs.HasKey("nm_Usuario") || PlayerPrefs.HasKey("cd_Usuario"));
	}

	[Fact]
	public void RegistrationStoresTheNameCutToTenAndTheServiceCodeThenLoadsTheSoldierChoice()
	{
		using (GameService service = new GameService())
		{
			// With output cleared, the service is expected to answer with the user code "1" that
			// the asserts read back.
			service.output = null;
			Scenes.serviceAddress = service.address;
			Host.Open("Registry");
			// Twelve letters are typed, and only the first ten, "ABCDEFGHIJ", are expected in the
			// stored name.
			Type("ABCDEFGHIJKL");
			Assert.True(Shows("Confirms player name?"));
			Host.Click("Yes");
			// The frame cap of 90 makes a service that never answers fail the asserts instead of
			// looping forever.
			for (int i = 0; i < 90 && Application.loadedLevelName == "Registry"; i++)
				Host.Frame();
			Assert.Equal("ABCDEFGHIJ", PlayerPrefs.GetString("nm_Usuario"));
			Assert.Equal("1", PlayerPrefs.GetString("cd_Usuario"));
			Assert.True(Shows("Wait for game loading..."));
			Assert.Equal("SelectSoldier", Application.loadedLevelName);
			// The profile reaches the service on another thread, so the test polls under the same
			// lock for up to 5000 ms.
			Assert.True(SpinWait.SpinUntil(() => { lock (service.profiles) return service.profiles.ContainsKey("1"); }, 5000));
			Assert.Equal(SystemInfo.processorCount.ToString(), service.profiles["1"]["iNucleo"]);
		}
	}

	[Fact]
	public void RegistrationAsksForFiveLettersAndNoGoesBackToEditing()
	{
		Host.Open("Registry");
		GameObject keyboard = GameObject.Find("Keyboard");
		// Four letters get the warning and hide the keyboard; Ok shows it again with the typed
		// text kept.
		Type("ABCD");
		Assert.True(Shows("You must enter at least 5 letters to continue."));
		Assert.False(keyboard.activeSelf);
		Host.Click("Ok");
		Assert.True(keyboard.activeSelf);

		Type("E");
		Assert.True(Shows("Confirms player name?"));
		// No returns to editing with "ABCDE" intact and stores nothing.
		Host.Click("No");
		Assert.True(keyboard.activeSelf);
		Assert.Equal("ABCDE", GameObject.Find("InputText").GetComponent<TextMesh>().text);
		Assert.False(PlayerPrefs.HasKey("nm_Usuario"));
	}

	[Fact]
	public void RegistrationGateLoadsItsSceneOnceTheUserCodeExists()
	{
		int loads = 0;
		Host.Register("Next", () => loads++);
		// Both scenes are built in code; loads counts how many times "Next" is opened.
		Host.Register("Gate", () => new GameObject("Gate").AddComponent<VerifyRegistration>().Scene = "Next");
		Host.Open("Gate");
		Host.Wait(0.5f);
		Assert.Equal(0, loads);
		// The gate keeps checking after it starts, so setting the code later still triggers
		// exactly one load.
		PlayerPrefs.SetString("cd_Usuario", "1");
		Host.Wait(0.5f);
		Assert.Equal(1, loads);
	}

	[Fact]
	public void SoldierChoiceWaitsForOkThenStoresTheTappedSoldierAndLoadsTheStage()
	{
		Host.Open("SelectSoldier");
		Host.Frame();
		Assert.True(Shows("Choose your soldier..."));
		// A tap before Ok stores nothing; only the tap after Ok saves 2 for Soldier2.
		Host.Tap(GameObject.Find("Soldier1"));
		Assert.False(PlayerPrefs.HasKey("selPlayer"));
		Host.Click("Ok");
		Host.Tap(GameObject.Find("Soldier2"));
		Assert.Equal(2, PlayerPrefs.GetInt("selPlayer"));
		Assert.True(Shows("Wait for game loading..."));
		Host.Wait(2);
		Assert.Equal("Stage0", Application.loadedLevelName);
	}

	[Fact]
	public void SoldierChoiceSpeaksTheSystemLanguage()
	{
		// The finally block puts the invariant UI culture back so later tests see English texts.
		CultureInfo.CurrentUICulture = new CultureInfo("pt-BR");
		try
		{
			Host.Open("SelectSoldier");
			Host.Frame();
			Assert.True(Shows("Escolha seu soldado..."));
		}
		finally { CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture; }
	}

	[Fact]
	public void StageShowsOnlyTheChosenSoldier()
	{
		PlayerPrefs.SetInt("selPlayer", 2);
		Stage();
		Assert.Null(GameObject.Find("Player/Soldier1"));
		Assert.NotNull(GameObject.Find("Player/Soldier2"));

		// Without a stored choice, neither soldier is shown.
		PlayerPrefs.DeleteKey("selPlayer");
		Stage();
		Assert.Null(GameObject.Find("Player/Soldier1") ?? GameObject.Find("Player/Soldier2"));
	}
}
