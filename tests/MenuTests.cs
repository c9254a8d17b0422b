/*
 * Checks the menu flow of GUIManager through command lines passed to Program.Do: each test starts
 * from its own launch on a fresh temporary prefs file, then issues clicks, keys and frame runs.
 * Results are read back through Shown, State and Printed. Shown only checks whether an object of
 * that name can be found, so a screen counts as shown only while it exists in the scene. Several
 * tests call Program.Launch again to check what a relaunch restores from the prefs file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    // The Settings button clicked in every frame, as the engine's UI does it within a frame.
    class SettingsButton : MonoBehaviour
    {
        /// <summary>
        /// Clicking from Update puts a settings click in every frame, so the second Escape check
        /// below sees a key press and a click in the same frame.
        /// </summary>
        void Update() => GUIManager.Instance.OnSettingClicked();
    }

    [Fact]
    public void LaunchShowsTheMainMenuWithTheSavedSoundSwitches()
    {
        // The file is written before this second launch so the launch reads it; with soundSwitch
        // at 0 the sound source must start disabled, while the car switch, absent from the file,
        // shows its On button.
        File.WriteAllText(Engine.PrefsPath, "soundSwitch=0\n");
        Program.Launch();
        Assert.Equal(GUIManager.MainStates.Main, State);
        Assert.True(Shown("MainScreen") && Shown("SoundOffButton") && Shown("CarSoundOnButton"));
        Assert.False(Shown("SoundOnButton") || Shown("CarSoundOffButton") || Shown("GameScreen"));
        Assert.False(SoundManager.Instance.soundSource.enabled);
    }

    [Fact]
    public void MenuScreensOpenAndEscapeOrBackReturnsToTheMainMenu()
    {
        var launched = GUIManager.Instance;
        // Settings opens over the main screen rather than replacing it, which is why both are
        // expected after one frame.
        Do("click OnSettingClicked", "run 1");
        Assert.True(Shown("SettingsScreen") && Shown("MainScreen"));
        // Escape is expected to replace GUIManager.Instance with a new object, and the new one
        // needs one more frame before it reports Main.
        Do("key Escape", "run 1");
        Assert.NotSame(launched, GUIManager.Instance);
        Do("run 1");
        Assert.Equal(GUIManager.MainStates.Main, State);
        Assert.False(Shown("SettingsScreen"));
        var menu = GUIManager.Instance;
        Find("Canvas").AddComponent<SettingsButton>();
        // Two frames are run here because the settings click now arrives in every frame; Escape
        // must still win and leave the menu in Main.
        Do("key Escape", "run 2");
        Assert.NotSame(menu, GUIManager.Instance);
        Assert.Equal(GUIManager.MainStates.Main, State);

        Do("click OnInstructionClicked", "run 1");
        Assert.True(Shown("InstructionsScreen"));
        // Escape from instructions needs two frames before the next click lands on the main menu.
        Do("key Escape", "run 2", "click OnHighScoresClicked", "run 1");
        Assert.True(Shown("HighScoresScreen") && Shown("HighScore"));
        // Escape pressed on the main menu itself opens the quit dialog instead of reloading.
        Do("click OnMainClicked", "run 2", "key Escape", "run 2");
        Assert.True(Shown("QuitScreen"));
        Do("click OnQuitCancelled", "run 1");
        Assert.False(Shown("QuitScreen"));
        Assert.Equal(GUIManager.MainStates.Main, State);
        // The quit button is expected to end the run, which Engine.Over reports.
        Do("click OnButtonClicked", "run 1", "click OnQuitebuttonClicked");
        Assert.True(Engine.Over);
    }

    [Fact]
    public void SoundSwitchesAreHeardSavedAndRestored()
    {
        // The two clicks only swap which button of each pair is shown; the effect on what is heard
        // is checked through the lines printed by show.
        Do("click OnSoundOnClicked", "click OnCarSoundOnClicked");
        Assert.True(Shown("SoundOffButton") && Shown("CarSoundOffButton"));
        Do("click OnGameClicked", "run 1", "show");
        Assert.Equal(1, Printed("heard: button"));
        Assert.Equal(1, Printed("audio Music: off"));
        Program.Launch();
        // No save command is issued, yet after the relaunch both sources are off, so the switches
        // set above must have reached the prefs file already.
        Assert.False(SoundManager.Instance.soundSource.enabled || SoundManager.Instance.musicSound.enabled);
        Do("click Offmusic", "click OnSoundOffClicked", "click OnCarSoundOffClicked", "click OnGameClicked", "run 1", "show");
        Assert.Equal(1, Printed("heard: button x2, car"));
        // Turning music back on is expected to leave it playing at volume 0 until OnMusic raises
        // the volume to 1.
        Assert.Equal(1, Printed("audio Music: on, volume 0"));
        Do("click OnMusic", "show");
        Assert.Equal(1, Printed("audio Music: on, volume 1"));
        Program.Launch();
        Assert.True(SoundManager.Instance.soundSource.enabled && SoundManager.Instance.musicSound.enabled);
    }

    [Fact]
    public void PauseStopsTimeWithOneAdAndResumes()
    {
        Do("click OnGameClicked", "run 5", "show");
        Assert.True(Shown("GameScreen"));
        Assert.Equal(1, Printed("heard: button, car"));
        Do("click OnPauseClicked", "run 1");
        // The position is read after the pause frame, so the 20 frames that follow must leave z
        // exactly unchanged.
        var z = Find("Player").transform.position.z;
        Do("run 20");
        Assert.True(Shown("PauseScreen") && !Shown("GameScreen"));
        Assert.Equal(z, Find("Player").transform.position.z);
        Assert.Equal(1, Printed("An interstitial ad shows."));
        Do("key Escape", "run 2");
        Assert.True(Shown("GameScreen"));
        Assert.True(Find("Player").transform.position.z > z);
        // The second Escape during play must bring a second ad, and OnGameClicked then returns the
        // state to Game.
        Do("key Escape", "run 2", "click OnGameClicked", "run 1");
        Assert.Equal(GUIManager.MainStates.Game, State);
        Assert.Equal(2, Printed("An interstitial ad shows."));
    }

    static bool Popup => Shown("RatePanel");

    [Fact]
    public void RatePopupCountsOnlineLaunchesAndKeepsItsCountAtQuit()
    {
        // Counting launches: the constructor's launch is online, the next is offline, so the popup
        // must stay hidden on the second online launch and appear on the third.
        Do("quit");
        Application.internetReachability = NetworkReachability.NotReachable;
        Program.Launch();
        Do("quit");
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Program.Launch();
        Assert.False(Popup);
        Do("quit");
        Program.Launch();
        Assert.True(Popup);
        Do("click Close");
        Assert.False(Popup);
        Do("quit");
        // Closing the popup rather than rating keeps a count in the prefs, expected as showpopup=5
        // in the file written on quit.
        Assert.Contains("showpopup=5", File.ReadAllText(Engine.PrefsPath));
    }

    [Fact]
    public void RateNowOpensTheStoreAndTurnsThePopupOffForGood()
    {
        // A count of 1 makes the popup show on this very launch.
        File.WriteAllText(Engine.PrefsPath, "showpopup=1\n");
        Program.Launch();
        Assert.True(Popup);
        Do("click RateNow");
        Assert.Equal(1, Printed("Opening URL market://details?id="));
        Assert.False(Popup);
        // Six more launches pass any count the rate test above reaches, so the popup must stay off
        // regardless of the count.
        for (int i = 0; i < 6; i++)
        {
            Program.Launch();
            Assert.False(Popup);
        }
    }

    [Fact]
    public void UnknownCommandsAndNamesSaySoAndChangeNothing()
    {
        // Seven bad lines, none of which may change the menu state.
        Do("fly", "click Update", "key Space", "axis Jump 1", "hit Player Nobody", "enter Player Canvas", "run x");
        Assert.Equal(1, Printed("unknown command or name: fly"));
        Assert.Equal(1, Printed("no button Update"));
        Assert.Equal(1, Printed("no object Nobody"));
        Assert.Equal(1, Printed("Canvas has no collider"));
        // The three specific messages above do not contain this phrase, so the four remaining
        // lines each print the generic one.
        Assert.Equal(4, Printed("unknown command or name"));
        Assert.Equal(GUIManager.MainStates.Main, State);
    }
}
