using UnityEngine;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a scene's objects and runs its frames, as the engine does.
/// </summary>
static class Scene
{
    public static GameObject Create(string name, Transform parent, float x = 0, float y = 0, float width = 0, float height = 0)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        gameObject.transform.position = new Vector3(x, y, 0);
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        return gameObject;
    }

    public static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.RunFrame(0.1f);
        }
    }
}
