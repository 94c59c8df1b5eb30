/*
 * Runs the built example as a separate process for each test, writes the commands to its standard
 * input and checks the text it prints. Run closes the input so the command loop ends, then returns
 * standard output followed by standard error, where script exceptions land. Shown keeps the lines
 * that the show command printed for one object. Each get is checked as the echoed command followed
 * by its value.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Each test runs the example as a player would, with a fresh scene and fresh PlayerPrefs.
public class ExampleTests
{
    static string Run(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
        };
        using var example = Process.Start(start);
        // Standard error is read in the background while standard output is read, so neither pipe
        // can fill up and stall the child.
        var errors = example.StandardError.ReadToEndAsync();
        example.StandardInput.Write(string.Join("\n", commands) + "\n");
        example.StandardInput.Close();
        var output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        return output + errors.Result;
    }

    // What each `show` printed of the object, in order.
    static string[] Shown(string output, string name) => output.Split('\n').Where(l => l.StartsWith(name + " (")).ToArray();

    [Fact]
    public void SoundsPlayStopAndTakeVolumes()
    {
        var output = Run("call AudioManager Play back", "show", "call AudioManager Stop back",
            "call AudioManager SetBgMusicVolume back 0.2", "show", "call AudioManager SetMasterVolume 0.5", "show");
        var audio = Shown(output, "AudioManager");
        Assert.Equal(3, audio.Length);
        // The second manager has left the scene, so no show lists it.
        Assert.Empty(Shown(output, "AudioManager2"));
        Assert.Contains("back 1 playing", audio[0]);
        Assert.Contains("back 0.2 stopped", audio[1]);
        Assert.Contains("back 0.5 stopped buttonclick 0.5", audio[2]);
        Assert.Contains("Volume   0.5", output);
    }

    [Fact]
    public void SliderSetsMusicVolume()
    {
        Assert.Contains("bgmusic 0.3", Shown(Run("slide MusicSlider 0.3", "show"), "AudioManager").Single());
    }

    [Fact]
    public void ChapterPanelShowsDescriptionAndChosenWeapons()
    {
        var output = Run("set PrimaryWeaponIndex -1", "set SecondaryWeaponIndex 3",
            "call ChapterDescription SetActive true", "get PrimaryWeaponIndex", "show");
        // The saved -1 reads back as 11 once the panel has opened.
        Assert.Contains("> get PrimaryWeaponIndex\n11\n", output);
        Assert.EndsWith("sprite Weapon11", Shown(output, "PrimaryImage").Single());
        Assert.EndsWith("sprite Weapon3", Shown(output, "SecondaryImage").Single());
        Assert.Contains("text \"You are hired", Shown(output, "Description").Single());
        // First run: nothing saved yet takes the same default weapon.
        Assert.EndsWith("sprite Weapon11", Shown(Run("call ChapterDescription SetActive true", "show"), "SecondaryImage").Single());
    }

    [Fact]
    public void EnemyDropsGunWhereItWas()
    {
        var output = Run("call Enemy DropGun", "show");
        Assert.Empty(Shown(output, "Gun"));
        Assert.Equal("GunPickup(Clone) (2.00, 1.00, 5.00)", Shown(output, "GunPickup(Clone)").Single());
    }

    [Fact]
    public void SmoothedFrameTimeIsDrawn()
    {
        var output = Run("show", "wait 3", "show");
        // The first label comes from the opening frame and the second from 91 frames later; 3.3 ms
        // is a tenth of the 33.3 ms frame.
        Assert.Contains("label 3.3 ms (300 fps)\n", output);
        Assert.Contains("label 33.3 ms (30 fps)\n", output);
    }

    [Fact]
    public void FullPackGivesItemsAndClosesResumingTheGame()
    {
        var output = Run("call FullPackPanel BuyNow", "get TotalMedikits", "get TotalGranades", "get isAdsPlay",
            "get PlayerLock0", "get PlayerLock8", "get PlayerLock9", "call GranadeMenu SetActive true",
            "call FullPackPanel CloseFullPack", "show");
        Assert.Contains("TotalMedikits\n10\n> get TotalGranades\n10\n> get isAdsPlay\n1\n> get PlayerLock0\n1\n> get PlayerLock8\n1\n> get PlayerLock9\n0\n", output);
        Assert.Contains("timeScale 1\n", output);
        Assert.Empty(Shown(output, "FullPackPanel"));
        Assert.Contains("back 1 playing", Shown(output, "AudioManager").Single());
    }

    [Fact]
    public void OneOnOneOpensItsStore()
    {
        var output = Run("show", "click OneOnOne", "get GameMode", "get scene", "show");
        Assert.Empty(Shown(output, "DialogPanel"));
        // There are two shows but only one OneOnOne line: the mode panel is visible before the
        // click and gone after it.
        Assert.Single(Shown(output, "OneOnOne"));
        Assert.Contains("> get GameMode\n0\n> get scene\n1\n", output);
        Assert.Single(Shown(output, "StoreMenu1v1(Clone)"));
    }

    [Fact]
    public void BackButtonOpensMainMenu()
    {
        var output = Run("click BackButton", "show");
        Assert.Empty(Shown(output, "GameModeSelection"));
        Assert.Single(Shown(output, "MainMenu(Clone)"));
    }

    [Theory]
    [InlineData("TagTeam", "UnlockModeTT", 2, "StoreMenuTT", "Unlock All Enemy Characters of One-On-One Mode")]
    [InlineData("RoyalRumble", "UnlockModeRR", 3, "StoreMenuRR", "Unlock All Teams of Tag-Team Mode")]
    public void LockedModeShowsItsMessageForTwoSecondsAndOpensOnceUnlocked(string mode, string unlock, int number, string store, string message)
    {
        // After the click's frame and the 45 frames of wait 1.5, the message has been up about
        // 1.53 s; 18 more frames take it to about 2.13 s, when Single requires it to be gone.
        var output = Run($"click {mode}", "wait 1.5", "show", "wait 0.6", "show", $"set {unlock} 1", $"click {mode}", "get GameMode", "get scene", "show");
        Assert.Contains(message, Shown(output, "DialogText").Single());
        Assert.Contains($"> get GameMode\n{number}\n> get scene\n{number}\n", output);
        Assert.Single(Shown(output, store + "(Clone)"));
    }

    [Theory]
    [InlineData(2500, 1)]
    [InlineData(4000, 2)]
    [InlineData(5000, 3)]
    public void GrenadePackGivesGrenadesForCash(int price, int grenades)
    {
        var output = Run("set TotalCash 6000", "call GranadeMenu SetActive true", $"call GranadeMenu BuyGranades {price}",
            "show", "wait 1.6", "show", "get TotalGranades");
        // With 6000 cash, a 2500 pack should leave the text 3500 and one grenade.
        string cash = $"text \"{6000 - price}\"", count = $"text \"{grenades}\"";
        Assert.EndsWith("ammo " + grenades, Shown(output, "Grenade")[0]);
        Assert.EndsWith(cash, Shown(output, "Cash")[0]);
        Assert.EndsWith(count, Shown(output, "Granades")[0]);
        Assert.EndsWith(cash, Shown(output, "InventoryCash")[0]);
        Assert.EndsWith(count, Shown(output, "InventoryGranades")[0]);
        // Before any mode is chosen, the HUD grenade text is expected to stay empty; compare
        // GrenadePurchaseAfterModeUpdatesHud.
        Assert.EndsWith("text \"\"", Shown(output, "HudGranades")[0]);
        Assert.Contains("buttonclick 1 playing", Shown(output, "AudioManager")[0]);
        Assert.Contains("Payment Successfull", Shown(output, "DialogueText").Single());
        Assert.Contains($"> get TotalGranades\n{grenades}\n", output);
    }

    [Fact]
    public void GrenadePurchaseAfterModeUpdatesHud()
    {
        var output = Run("click OneOnOne", "set TotalCash 2500", "call GranadeMenu SetActive true", "call GranadeMenu BuyGranades 2500", "show");
        Assert.EndsWith("text \"1\"", Shown(output, "HudGranades").Single());
        Assert.EndsWith("text \"\"", Shown(output, "InventoryGranades").Single());
        Assert.EndsWith("ammo 1", Shown(output, "Grenade").Single());
    }

    [Fact]
    public void WithoutCashGrenadeMenuGivesWayToStore()
    {
        // The call's frame plus the 54 frames of wait 1.8 make about 1.83 s for the refusal
        // message; 9 more frames make about 2.13 s, by which time the store is expected.
        var output = Run("call GranadeMenu SetActive true", "call GranadeMenu BuyGranades 2500", "wait 1.8", "show", "wait 0.3", "show");
        Assert.Contains("Not Enough Cash", Shown(output, "DialogueText").Single());
        Assert.Single(Shown(output, "GranadeMenu"));
        Assert.Single(Shown(output, "StoreMenu(Clone)"));
        Assert.All(Shown(output, "Grenade"), line => Assert.EndsWith("ammo 0", line));
    }

    [Fact]
    public void GrenadeMenuPausesGameUntilHidden()
    {
        var output = Run("set TotalCash 3000", "set TotalGranades 4", "call GranadeMenu SetActive true", "show", "wait 1", "show",
            "call GranadeMenu ShowStore", "call GranadeMenu HideGranadeMenu", "wait 1", "show");
        var chopper = Shown(output, "Chopper");
        // While the menu holds timeScale at 0, scaled time stops, so a second of frames leaves the
        // chopper where it was.
        Assert.Equal(chopper[0], chopper[1]);
        Assert.NotEqual(chopper[1], chopper[2]);
        Assert.Equal(new[] { "timeScale 0", "timeScale 0", "timeScale 1" }, output.Split('\n').Where(l => l.StartsWith("timeScale")));
        Assert.EndsWith("text \"3000\"", Shown(output, "Cash")[0]);
        Assert.EndsWith("text \"4\"", Shown(output, "Granades")[0]);
        // The menu appears in the first two shows and is gone from the third, after
        // HideGranadeMenu.
        Assert.Equal(2, Shown(output, "GranadeMenu").Length);
        Assert.Single(Shown(output, "StoreMenu(Clone)"));
        Assert.Contains("back 1 playing", Shown(output, "AudioManager")[2]);
    }

    [Fact]
    public void LightFadesThenRemovesItself()
    {
        var flash = Shown(Run("wait 1", "show", "wait 1", "show"), "Flash");
        // Only one show may list Flash: after one second its light is below 0.5, and after two
        // seconds the object is gone.
        Assert.Matches(@"light 0\.[0-4]\d$", flash.Single());
    }

    [Fact]
    public void ChopperFliesToItsTargetAndStops()
    {
        var chopper = Shown(Run("wait 1", "show", "wait 6", "show"), "Chopper");
        // The opening frame plus the 30 frames of wait 1 make 31 frames; at speed 10 and a
        // thirtieth of a second each, that is 10.33 units.
        Assert.Equal(new[] { "Chopper (0.00, 0.00, 10.33)", "Chopper (0.00, 0.00, 50.00)" }, chopper);
    }
}
