using UnityEngine;
using Xunit;

// The stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and builds only the objects that it needs.
public abstract class HostTest
{
    protected HostTest()
    {
        Host.Clear();
    }

    protected static T Add<T>(string name = "Object") where T : Component, new() => new GameObject(name).AddComponent<T>();

    protected static void Press(KeyCode key)
    {
        Host.Keys.Add(key);
        Host.Frame();
    }

    protected static BoxCollider Box(string tag, Vector3 position, bool isTrigger = true)
    {
        BoxCollider box = Add<BoxCollider>(tag);
        box.gameObject.tag = tag;
        box.isTrigger = isTrigger;
        box.transform.position = position;
        return box;
    }
}
