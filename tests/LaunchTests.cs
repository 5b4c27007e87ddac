/*
 * Checks what a fresh launch leaves before any input: the config's ball list is loaded, the
 * first-run prefs are written, the starter ball is on the court, the menu is open with its
 * time-based offers ready, and the audio singleton can play a clip by name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void LaunchLoadsConfigPutsBallOnCourtAndOpensMenu()
    {
        Assert.Empty(Host.Errors);
        Assert.Equal(39, GameControer._GameCofig.ballList.Count);
        Assert.Equal(1, PlayerPrefs.GetInt("ballDataIdKey"));
        Assert.Equal(1, PlayerPrefs.GetInt("chushihua"));
        Assert.Equal("Ball1", Scene.Ball().name);
        Assert.True(Scene.Panel("StarPanel").activeSelf);
        Assert.False(Scene.Panel("GamePanel").activeSelf);
        Assert.Equal("0", Scene.Read("Canvas/StarPanel/jewelText"));
        // The config's times lie in the past: sign-in open, challenge hint shown, gift ready.
        Assert.NotNull(GameObject.Find("Canvas/StarPanel/SignButton"));
        Assert.NotNull(GameObject.Find("Canvas/StarPanel/RanhingButton/HongDianGame"));
        Assert.True(GameObject.Find("Canvas/StarPanel/Giftbag/Giftbag").GetComponent<Button>().interactable);
        // The clip name reaching the AudioMessae object's AudioSource shows that the singleton
        // finds clips by name.
        AudioChipMessage._instans.audioPlayerTwo("click");
        Assert.Equal("click", GameObject.Find("AudioMessae").GetComponent<AudioSource>().clip.name);
    }
}
