// The start: does the Unity editor's and player's part for the title screen and the tutorial on the
// stand-in engine, and clicks the buttons that standard input names, one a line.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static Start title;
    public static StartStory narration;
    public static Tutotial tutorial;
    public static TextMeshProUGUI text;
    public static Stop stop;

    /// <summary>Build scene 0, as its scene file holds it.</summary>
    public static void Title()
    {
        text = new GameObject("DialogueText").AddComponent<TextMeshProUGUI>();
        stop = new GameObject("Stop").AddComponent<Stop>();
        narration = new GameObject("StartStory").AddComponent<StartStory>();
        Host.Fill(narration, "dialogueText", text, "_stop", stop);
        title = new GameObject("Title").AddComponent<Start>();
        Host.Fill(title, "_startStory", narration);
    }

    /// <summary>Build scene 1, as its scene file holds it.</summary>
    public static void Tutorial()
    {
        text = new GameObject("DialogueText").AddComponent<TextMeshProUGUI>();
        stop = new GameObject("Stop").AddComponent<Stop>();
        tutorial = new GameObject("Tutotial").AddComponent<Tutotial>();
        Host.Fill(tutorial, "dialogueText", text, "_stop", stop.gameObject);
    }

    /// <summary>Clicks the button a word names; false when no shown button answers to it.</summary>
    public static bool Click(string word)
    {
        switch (word)
        {
            case "start" when Shown(title): title.NextScene(); return true;
            case "quit" when Shown(title): title.Quit(); return true;
            case "next" when Shown(narration): narration.ShowNextDialogue(); return true;
            case "next" when Shown(tutorial): tutorial.ShowNextDialogue(); return true;
            case "skip" when Shown(narration): narration.SkipDialogue(); return true;
            case "skip" when Shown(tutorial): tutorial.SkipDialogue(); return true;
        }
        return false;
    }

    static bool Shown(Component button) => button && button.gameObject.activeSelf;

    static void Main()
    {
        Host.Boot(Title, Tutorial);
        Host.Frame(2);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Click(line.Trim()))
            {
                Console.WriteLine("words: start, quit (title); next, skip (open dialogue)");
                continue;
            }
            if (Host.QuitRequested)
                return;
            Host.Frame(2);
            Print();
        }
    }

    static void Print()
    {
        Console.WriteLine("[scene " + SceneManager.GetActiveScene().buildIndex + ", overlay "
            + (stop.gameObject.activeSelf ? "shown" : "hidden") + "]");
        Console.WriteLine(text.text);
    }
}
