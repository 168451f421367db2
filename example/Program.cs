// Plays the engine's part for the scripts in src/: loads the menu, then reads commands, runs the
// frames and prints the screen as text after each.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Printed after any line that Run rejects, a blank line among them, since it splits into no
    /// words.
    /// </summary>
    const string usage = "usage: mouse X Y | click X Y | wait S | enter NAME";

    public static void Main()
    {
        // Registering comes first because LoadLevel only records the name: the first frame's end
        // builds the menu, and the second runs its Start and OnGUI, so the first report already
        // lists the buttons.
        Scenes.Register();
        Application.LoadLevel("menu");
        Player.Frame(1 / 60f);
        Player.Frame(1 / 60f);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
            if (Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                Show();
            else
                Console.WriteLine(usage);
    }

    /// <summary>
    /// Returns false, running no frame, for an unknown command, a wrong word count or a number that
    /// fails to parse; wait runs its own frames, the others one frame each.
    /// </summary>
    static bool Run(string[] words)
    {
        // Player.Wait rounds to whole 1/60 s frames: wait 0.5 runs 30 frames, wait 0.001 runs
        // none.
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds))
        {
            Player.Wait(seconds);
            return true;
        }
        // click also sets the release flag, which GUI.Button sees in the frame below and EndFrame
        // clears; enter needs an object of that name and a ball in the scene.
        if (words.Length == 3 && (words[0] == "mouse" || words[0] == "click") && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
            Player.Mouse(x, y, words[0] == "click");
        else if (words.Length == 2 && words[0] == "enter" && GameObject.Find(words[1]) is GameObject trigger && Find<kick>() is kick ball)
            Player.Enter(ball.gameObject, trigger);
        else
            return false;
        Player.Frame(1 / 60f);
        return true;
    }

    /// <summary>
    /// Takes the first match in Player.objects order, or null; prefabs were taken out of that list,
    /// so they are never found.
    /// </summary>
    public static T Find<T>() where T : Component => Player.objects.Select(g => g.GetComponent(typeof(T))).OfType<T>().FirstOrDefault();

    /// <summary>
    /// Maps 0..360 to -180..180 for printing: 315 gives -45, while 180 stays 180.
    /// </summary>
    public static float Signed(float angle) => angle > 180 ? angle - 360 : angle;

    /// <summary>
    /// A line is skipped for each component the scene lacks, so a menu report shows only the first
    /// line, the drawings and the clips.
    /// </summary>
    static void Show()
    {
        Console.WriteLine($"scene {Player.scene}, mode {GUIButtons.gameOptions}, score {kick.scoreCnt}, ai {kick.scoreCntAI}");
        foreach (GUIText text in Player.objects.SelectMany(g => g.GetComponents(typeof(GUIText))))
            Console.WriteLine($"text {text.name} \"{text.text}\"");
        foreach (Drawing drawing in Player.drawn)
            Console.WriteLine($"drawn {drawing.name} {drawing.rect}" + (drawing.angle != 0 ? $" rotated {drawing.angle:F1} around ({drawing.pivot.x}, {drawing.pivot.y})" : ""));
        if (Find<GUIAlerts>() is GUIAlerts alert)
            Console.WriteLine($"alert {(alert.gameObject.activeSelf ? "shown" : "hidden")}, aiming {(rotator.rotatorEnabled ? "on" : "off")}");
        if (Find<kick>() is kick ball)
            Console.WriteLine($"ball {ball.transform.position} yaw {Signed(ball.transform.eulerAngles.y):F1} pitch {Signed(ball.transform.eulerAngles.x):F1} force {ball.rigidbody.force} torque {ball.rigidbody.torque} wind {ball.wind.x:F2}");
        if (Find<rotator>() is rotator arrow)
            Console.WriteLine($"arrow yaw {Signed(arrow.transform.eulerAngles.y):F1} pitch {Signed(arrow.transform.eulerAngles.x):F1}, mesh {(GameObject.Find("arrowMesh").renderer.enabled ? "shown" : "hidden")}");
        if (Find<Light>() is Light light)
            Console.WriteLine($"gravity {Physics.gravity}, light {light.color}");
        if (Find<macam>() is macam cam)
            Console.WriteLine($"camera distance {cam.distance} damping {cam.damping}");
        if (Player.played.Count > 0)
            Console.WriteLine("played " + string.Join(", ", Player.played));
        // Clearing after printing makes each report list only the clips played since the one
        // before.
        Player.played.Clear();
    }
}
