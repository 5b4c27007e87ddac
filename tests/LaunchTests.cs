using UnityEngine;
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
    }
}
