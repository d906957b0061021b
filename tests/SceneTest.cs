using System;
using System.Reflection;
using UnityEngine;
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

    /// <summary>A stage player with its body, animator, jump marker and run effect.</summary>
    protected static Component Player(Type controller, params object[] fields)
    {
        Component player = Make(controller);
        player.gameObject.tag = "Player";
        player.gameObject.AddComponent<Rigidbody2D>();
        player.gameObject.AddComponent<Animator>();
        Host.Fill(player, "_jump", Make<Jump>().gameObject, "_runE", Make<RunE>().gameObject);
        Host.Fill(player, fields);
        return player;
    }

    /// <summary>Fills each serialized field still empty with a new object of its type.</summary>
    protected static void FillEmpty(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            if (field.GetValue(component) == null && (field.IsPublic || field.GetCustomAttribute<SerializeField>() != null))
                field.SetValue(component, field.FieldType == typeof(GameObject) ? new GameObject(field.Name) : Make(field.FieldType));
    }

    protected static void Touch(Component who, GameObject other) =>
        who.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));

    protected static void Leave(Component who, GameObject other) =>
        who.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(other));

    protected static void Enter(Component who, GameObject zone) =>
        who.gameObject.SendMessage("OnTriggerEnter2D", zone.GetComponent<Collider2D>() ?? zone.AddComponent<Collider2D>());
}
