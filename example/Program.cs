// Does the engine's part for the game scripts: starts at the main menu, loads the level given
// (as a level button would), runs it for the given game seconds, prints each scene load and each
// dialog text, closes each dialog a little later as a player would, and quits at the end.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    const float DialogSeconds = 3f;

    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Start("MainMenu");
        Engine.Run(1f);
        if (args.Length > 0)
        {
            Application.LoadLevel(args[0]);
            Engine.Frame();
        }
        float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 60f;
        float end = Time.time + seconds;
        float closeAt = float.MaxValue;
        while (Engine.Running && Time.time < end)
        {
            Engine.Frame();
            Animator dialog = Scenes.Dialog;
            if (dialog == null || !dialog.GetBool("IsOpen"))
            {
                closeAt = float.MaxValue;
            }
            else if (closeAt == float.MaxValue)
            {
                Console.WriteLine("[" + Time.timeSinceLevelLoad.ToString("F1", CultureInfo.InvariantCulture) + " s] " + Scenes.DialogText.text);
                closeAt = Time.time + DialogSeconds;
            }
            else if (Time.time >= closeAt)
            {
                dialog.SetBool("IsOpen", false);
            }
        }
        Application.Quit();
    }
}
