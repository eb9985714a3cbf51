using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for the game's main flow. It lays out the menu, chooses a car and
/// opens level 1, drives and parks the car, and shows what the win saved.
/// </summary>
public static class Program
{
    static void PrintButtons() => Console.WriteLine(string.Join("  ", Scenes.Buttons().Select(b =>
        b.Level + ":" + b.GetComponent<UISprite>().spriteName
        + new string('*', b.stars.Count(s => s.GetComponent<UISprite>().spriteName?.Contains("low") == false)))));

    public static void Main()
    {
        Application.LoadLevel(1);
        Scenes.Menu menu = Scenes.LayMenu();
        Engine.Frame(0.02f);
        menu.drive.SendMessage("OnClick");
        Engine.Frame(0.02f);
        Console.WriteLine("Car: " + staticVar.player_car.name + ". Level buttons:");
        PrintButtons();

        Scenes.Buttons()[0].gameObject.SendMessage("OnClick");
        Console.WriteLine("Scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + " loaded");
        Scenes.Level level = Scenes.LayLevel();
        Engine.Frame(0.02f);
        level.gas.SendMessage("OnPress", true);
        for (int i = 0; i < 10; i++) Engine.Frame(0.02f);
        level.gas.SendMessage("OnPress", false);
        Console.WriteLine("Gas for 0.2 s: the car went " + level.car.transform.position.z + " forward");

        foreach (collision probe in level.probes) probe.gameObject.SendMessage("OnTriggerEnter", level.car.GetComponent<Collider>());
        int frames = 0;
        while (!level.complete.activeSelf && frames++ < 1000) Engine.Frame(0.5f);
        string car = staticVar.player_car.name;
        Console.WriteLine("Parked for " + frames * 0.5f + " s: " + PlayerPrefs.GetInt(car + "star_1") + " stars, gold "
            + staticVar.gold + ", level 1 status " + PlayerPrefs.GetInt(car + "level_1") + ", level 2 status " + PlayerPrefs.GetInt(car + "level_2"));

        level.ok.SendMessage("OnClick");
        Engine.Frame(0.02f);
        Console.WriteLine("Level buttons:");
        PrintButtons();
    }
}
