/*
 * Plays one headless session through the registered scenes. Saves go to a save folder under the
 * working directory, and each distinct error or exception log is printed to stderr once. After two
 * simulated seconds on the main menu it presses Play. It then lets the run go with no input,
 * printing the state each time a whole second passes, until the death menu shows or the frame cap
 * is reached. If the run never ended it returns 1; otherwise it asks to return to the menu, prints
 * the saved totals and returns 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game as the player would: the main menu, Play, one run with no input until its end
/// menu opens, then back to the menu.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Application.persistentDataPath = Path.Combine(Environment.CurrentDirectory, "save");
        Directory.CreateDirectory(Application.persistentDataPath);
        HashSet<string> shown = new HashSet<string>();
        Application.logMessageReceived += (message, stack, type) =>
        {
            if ((type == LogType.Error || type == LogType.Exception) && shown.Add(message)) Console.Error.WriteLine("[" + type + "] " + message);
        };
        Scenes.Register();

        Engine.LoadScene("MainMenu");
        Engine.RunSeconds(2f);
        Console.WriteLine("MainMenu: coins " + MenuManager.instance.coins + ", gems " + MenuManager.instance.gems + ", skin " + CharacterCreation.skinSel);

        MenuManager.instance.Play();
        // Play only requests Scene1, which Engine builds at the end of this frame, so the player
        // and GameManager exist after it but have not yet run Start.
        Engine.Frame();
        Console.WriteLine("Scene1: " + (GameData.Data.localTotalNumPartidas == 0 ? "first game, tutorial piece" : "game " + (GameData.Data.localTotalNumPartidas + 1)));
        GameManager gm = GameManager.Instance;
        GameObject player = GameObject.Find("Player");
        APC apc = player.GetComponent<APC>();
        HungryBar hunger = player.GetComponent<HungryBar>();
        PowerBar power = player.GetComponent<PowerBar>();
        int second = 0;
        // At 30 frames per simulated second, 30 * 600 caps the run at 18000 frames, ten simulated
        // minutes.
        for (int frame = 0; !gm.DeathMenu.activeSelf && frame < 30 * 600; frame++)
        {
            Engine.Frame();
            // The int cast truncates, so a line prints once as timeSinceLevelLoad crosses each
            // whole second, about every 30 frames.
            if ((int)Time.timeSinceLevelLoad > second)
            {
                second = (int)Time.timeSinceLevelLoad;
                Console.WriteLine(string.Format("t={0,3}s score {1,5} coins {2} gems {3} hunger {4,4:0} power {5,4:0} lives {6}",
                    second, gm.score, gm.CoinsScore, gm.GemsScore, hunger.Hungry, power.power, apc.vidas));
            }
        }
        if (!gm.DeathMenu.activeSelf)
        {
            Console.Error.WriteLine("The run did not end.");
            return 1;
        }
        Console.WriteLine("End menu: score " + gm.EndScoreText.text + ", high score " + gm.highscoreText.text);

        gm.RequestToMenu();
        Engine.RunSeconds(1f);
        Console.WriteLine("Back in " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name
            + ": saved coins " + MenuManager.instance.coins + ", gems " + MenuManager.instance.gems + ", high score " + GameData.Data.scoreDATA);
        return 0;
    }
}
