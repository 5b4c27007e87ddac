using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays one classic round as a player would, with the host doing Unity's part: the scene, the
/// frames, the taps and what the physics engine would report. Prints what the screens show.
/// </summary>
public static class Program
{
    public static int Main()
    {
        Host.Reset();
        Scene.Build();
        Host.Run(1f);
        Console.WriteLine("Main menu open: " + Scene.Panel("StarPanel").activeSelf + ", jewels " + Scene.Read("Canvas/StarPanel/jewelText"));

        Scene.Click("Canvas/StarPanel/bg");
        Host.Run(0.5f);
        Console.WriteLine("Start pressed: game screen open: " + Scene.Panel("GamePanel").activeSelf + ", score " + Scene.Read("Canvas/GamePanel/ScoreText")
            + ", " + Scene.Ball().name + " thrown in");

        for (int i = 0; i < 3; i++)
        {
            Host.Press(new Vector3(540, 960, 0));
            Host.Run(0.25f);
        }
        Console.WriteLine("Three taps: taps counted " + PlayerPrefs.GetInt("Double_inputKey"));

        Basket("Swish", null);
        Basket("Bank shot", "Board");
        Basket("Normal shot", "Rim");

        Slider clock = GameObject.Find("Canvas/GamePanel/Slider").GetComponent<Slider>();
        float waited = 0;
        while (clock.value > 0 && waited < 120)
        {
            Host.Run(0.5f);
            waited += 0.5f;
        }
        Console.WriteLine("The clock ran out after about " + waited + " s; time-up mask shown: " + GameObject.Find("Canvas/GamePanel/bg").activeSelf);

        Scene.Hit(GameObject.Find("group").GetComponent<Collider>());
        Host.Run(1.5f);
        Console.WriteLine("Ball on the floor: end panel open: " + Scene.Panel("EndPanel").activeSelf
            + ", score " + Scene.Read("Canvas/EndPanel/thisNumText") + ", best " + Scene.Read("Canvas/EndPanel/maxNumText"));

        foreach (Exception error in Host.Errors)
        {
            Console.WriteLine("Error in the game's code: " + error);
        }
        return Host.Errors.Count == 0 ? 0 : 1;
    }

    // One basket through the hoop in play, after touching a part of it (or nothing: a swish).
    static void Basket(string kind, string touched)
    {
        GameObject hoop = Scene.ActiveHoop();
        if (touched != null)
        {
            Scene.Hit(Scene.Part(hoop, touched));
            Host.Frame();
        }
        Scene.Pass(hoop);
        Host.Frame();
        Image badge = GameObject.Find("Canvas/GamePanel/textMove/SpeBallImage").GetComponent<Image>();
        Image combo = GameObject.Find("Canvas/GamePanel/textMove/IsDoubleImage").GetComponent<Image>();
        Console.WriteLine(kind + " through " + hoop.name + (touched == null ? "" : " after touching its " + touched)
            + ": score " + Scene.Read("Canvas/GamePanel/ScoreText") + ", shot badge \"" + badge.sprite.name + "\", combo badge \""
            + combo.sprite.name + "\", multiplier \"" + Scene.Read("Canvas/GamePanel/textMove/doubleNumText") + "\"");
        // The other hoop slides in and this one out.
        Host.Run(1.2f);
    }
}
