// The game's two scenes, built in code in place of Unity's scene files: only the objects,
// components and field values that the scripts look up or read. Art and sound are blank
// placeholders that carry a name.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// EndFrame looks up the name given to LoadLevel here, so Register must run before the first
    /// load, or the Dictionary lookup throws KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Player.scenes["menu"] = Menu;
        Player.scenes["level"] = Level;
    }

    /// <summary>
    /// GUI.Button records each style's name in Player.drawn, which is how reports and tests tell
    /// the four buttons apart.
    /// </summary>
    static void Menu()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        GUIButtons buttons = camera.AddComponent<GUIButtons>();
        buttons.btnTexture = new Texture { name = "button" };
        buttons.btnTraining = new GUIStyle { name = "training" };
        buttons.btnSudden = new GUIStyle { name = "sudden" };
        buttons.btnAi = new GUIStyle { name = "ai" };
        buttons.btnTrial = new GUIStyle { name = "drunk" };
    }

    static void Level()
    {
        // The goal trigger's transform is the look target of both the follower and the arrow.
        GameObject goal = Trigger("scoreCount", new Vector3(7, 4, 10));
        Trigger("bonusScore", new Vector3(7, 10, 10));
        Trigger("failZone", new Vector3(7, 0, 14)).AddComponent<failCollider>();

        // Prefab takes ball and effect out of Player.objects, so their scripts get no Start or
        // Update and Find skips them; only copies join the scene.
        GameObject effect = Player.Prefab(new GameObject("effect"));
        GameObject ball = Player.Prefab(new GameObject("ball"));
        // The prefab starts frozen; after a kick ReleaseKicksTheBall expects the ball's
        // constraints to be None.
        ball.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        ball.AddComponent<SphereCollider>();
        kick ballKick = ball.AddComponent<kick>();
        ballKick.kickSound = new AudioClip { name = "kick" };
        ballKick.effect = effect.AddComponent<ParticleEmitter>();

        GameObject follow = new GameObject("Follower");
        follower followScript = follow.AddComponent<follower>();
        followScript.lookTarget = goal.transform;
        followScript.yOffset = 1;
        followScript.zOffset = -2;

        new GameObject("arrow").AddComponent<rotator>().lookTarget = goal.transform;
        // Reports and tests look this object up by name and read its renderer's enabled flag to
        // see whether the arrow shows.
        new GameObject("arrowMesh").AddComponent<Renderer>();

        GameObject light = new GameObject("Light");
        light.AddComponent<Light>();
        light.AddComponent<lightScript>();

        // The menu's objects are removed before this builder runs, so this is the only Camera that
        // Camera.mainCamera can find.
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        macam cam = camera.AddComponent<macam>();
        cam.ballPrefab = ball;
        cam.toFollow = follow;
        cam.target = follow.transform;
        cam.height = 3;
        camera.AddComponent<GUIWind>().tex = new Texture { name = "wind" };
        // Both sources sit on the camera, and Player.played tells them apart only by clip name.
        camera.AddComponent<AudioSource>().clip = new AudioClip { name = "goal" };
        camera.AddComponent<AudioSource>().clip = new AudioClip { name = "fail" };
        GUIBack back = camera.AddComponent<GUIBack>();
        back.btnTexture = new Texture { name = "back" };
        back.btnBack = new GUIStyle { name = "back" };

        GameObject score = new GameObject("Score");
        // GUIScore writes to the GUIText on its own object.
        score.AddComponent<GUIScore>().score = score.AddComponent<GUIText>();
        new GameObject("FPS").AddComponent<GUIText>().gameObject.AddComponent<fps>();
        new GameObject("Alert").AddComponent<GUIAlerts>();
    }

    /// <summary>
    /// A plain Collider is enough, because Player.Enter hands each side's Collider to the other
    /// side's scripts.
    /// </summary>
    static GameObject Trigger(string name, Vector3 position)
    {
        GameObject trigger = new GameObject(name);
        trigger.transform.position = position;
        trigger.AddComponent<Collider>();
        return trigger;
    }
}
