using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the one engine of the stand-in, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts every test from a fresh engine; the helpers do the host's part: objects, contacts, scenes.
/// </summary>
public abstract class SceneTest
{
    protected static readonly Action EmptyScene = () => { };

    protected SceneTest() => Host.Reset();

    protected static int ActiveScene => SceneManager.GetActiveScene().buildIndex;

    protected static T Make<T>(string tag = "Untagged") where T : Component, new() =>
        new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();

    protected static GameObject Thing(string tag) => new GameObject(tag) { tag = tag };

    protected static Component Make(Type type) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(new GameObject(type.Name), null);

    /// <summary>A stage player with its body and animator; the fields not given get new objects.</summary>
    protected static Component Player(Type controller, params object[] fields)
    {
        Component player = Make(controller);
        player.gameObject.tag = "Player";
        player.gameObject.AddComponent<Rigidbody2D>();
        player.gameObject.AddComponent<Animator>();
        Host.Fill(player, fields);
        FillEmpty(player);
        return player;
    }

    /// <summary>Fills each serialized object field still empty with a new object of its type, and so on down.</summary>
    protected static void FillEmpty(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            if (field.GetValue(component) == null && (field.IsPublic || field.GetCustomAttribute<SerializeField>() != null))
                if (field.FieldType == typeof(GameObject))
                    field.SetValue(component, new GameObject(field.Name));
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                {
                    Component made = Make(field.FieldType);
                    FillEmpty(made);
                    field.SetValue(component, made);
                }
    }

    /// <summary>A dialogue panel with its text and every other serialized field filled.</summary>
    protected static Component Panel(Type type, out TextMeshProUGUI text)
    {
        text = Make<TextMeshProUGUI>();
        Component panel = Make(type);
        Host.Fill(panel, "dialogueText", text);
        FillEmpty(panel);
        return panel;
    }

    /// <summary>Clicks Next until the given line (1-based) shows, counting the first line as shown.</summary>
    protected static void ShowLine(Component panel, int from, int line)
    {
        for (int i = from; i < line; i++)
            ((dynamic)panel).ShowNextDialogue();
    }

    protected static void Touch(Component who, GameObject other) =>
        who.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));

    protected static void Leave(Component who, GameObject other) =>
        who.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(other));

    protected static void Exit(Component who, GameObject zone) =>
        who.gameObject.SendMessage("OnTriggerExit2D", zone.GetComponent<Collider2D>());

    protected static void Move(Component who, float x) =>
        who.gameObject.SendMessage("OnMove", new InputValue(new Vector2(x, 0)));

    protected static void Enter(Component who, GameObject zone) =>
        who.gameObject.SendMessage("OnTriggerEnter2D", zone.GetComponent<Collider2D>() ?? zone.AddComponent<Collider2D>());
}
