// The game's two scenes, "Main Menu" and "Level 0", built in code as the editor would have saved
// them. The host loads them; the tests play them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["Main Menu"] = MainMenu;
        Engine.scenes["Level 0"] = Level;
    }

    static void MainMenu()
    {
        var intro = Make("Intro", typeof(AudioSource), typeof(Intro)).GetComponent<Intro>();
        intro.background = new Texture("background", Screen.width, Screen.height);
        intro.author = new Texture("author", 512, 128);
        intro.presents = new Texture("presents", 512, 128);
        intro.logo = new Texture("logo", 1024, 256);
        Make("IntroProp", typeof(IntroProp));
        Make("UnityAdsButton", typeof(UnityAdsButton));
        FillAll();
        foreach (var button in new[] { intro.startButton, intro.newgameButton, intro.selMisButton }) button.SetActive(true);
    }

    static void Level()
    {
        var controller = Make("Controller", typeof(AudioSource), typeof(Controller)).GetComponent<Controller>();
        var plane = Make("Airplane", typeof(Rigidbody), typeof(AudioSource), typeof(Collider), typeof(Airplane));
        controller.player = plane;
        plane.rigidbody.drag = 1;
        plane.rigidbody.angularDrag = 2;
        for (int n = 1; n <= 31; n++)
            ((Behaviour)plane.AddComponent(typeof(Airplane).Assembly.GetType("Mission" + n.ToString("00")))).enabled = false;
        Make("Airplane-Wing", typeof(Collider)).transform.parent = plane.transform;
        var camTarget = Make("camTarget").transform;
        camTarget.parent = plane.transform;
        Make("gun").transform.parent = plane.transform;
        Make("SingleJoystick", typeof(Joystick));
        Make("PrimaryCam", typeof(SmoothFollow)).GetComponent<SmoothFollow>().target = camTarget;
        Make("GunsightCam");
        var secondary = Make("SecondaryCam", typeof(SmoothLookAt));
        secondary.GetComponent<SmoothLookAt>().target = plane.transform;
        secondary.SetActive(false);
        Make("ScoreStars", typeof(ScoreStars));
        Make("accIndicator", typeof(AccIndicator)).SetActive(false);
        Make("failPanel", typeof(InterstitialTrigger)).SetActive(false);
        Make("googleAds", typeof(SimpleBanner), typeof(Interstitial));
        Make("airfield", typeof(Collider)).transform.position = new Vector3(300, 6.5f, 600);
        Make("Terrain", typeof(Collider)).tag = "Terrain";
        // Live triggers: the game area and its warning zone hold the island; register01 is Mission10's.
        foreach (var (area, size) in new[] { ("gameArea", 4000), ("gameAreaWarning", 3600) })
            Make(area, typeof(Collider)).GetComponent<Collider>().size = new Vector3(size, size, size);
        Make("register01", typeof(AudioSource), typeof(Collider));
        var supp = Make("supp", typeof(Rigidbody), typeof(Supplies));
        Props(supp);
        supp.SetActive(false);
        Make("canvasUI");
        Make("liveCam");
        Make("missBlinker");
        FillAll();
    }

    static GameObject Make(string name, params Type[] types)
    {
        var go = new GameObject(name);
        foreach (var type in types) go.AddComponent(type);
        return go;
    }

    // What the host's `add` gives every object it places.
    public static void Props(GameObject go)
    {
        foreach (var type in new[] { typeof(Collider), typeof(AudioSource), typeof(ParticleSystem), typeof(Renderer), typeof(Halo) })
            if (!go.GetComponent(type)) go.AddComponent(type);
    }

    // The live object of that name, else any.
    public static GameObject Find(string name)
    {
        return Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
    }

    static void FillAll()
    {
        foreach (var go in Engine.objects.ToList()) Fill(go);
    }

    static readonly Type[] fillable = { typeof(GameObject), typeof(Transform), typeof(Collider), typeof(Rigidbody), typeof(AudioSource), typeof(Text), typeof(Texture) };

    // Every empty public field of the object's scripts gets the scene object of the field's name,
    // made when missing: inactive, with an AudioSource, a Collider and the component that the
    // field's type names. A Text is shown on the cinematic canvas of a script that has one, else
    // on the HUD canvas.
    public static void Fill(GameObject go)
    {
        foreach (var script in go.components.OfType<MonoBehaviour>().ToList())
            foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.GetValue(script) == null && fillable.Contains(f.FieldType))
                    f.SetValue(script, Named(f.Name, f.FieldType, script));
    }

    static object Named(string name, Type type, MonoBehaviour script)
    {
        if (type == typeof(Texture)) return new Texture(name, 256, 256);
        var go = Find(name);
        if (go == null)
        {
            go = Make(name, typeof(AudioSource), typeof(Collider));
            if (type == typeof(Text))
                go.transform.parent = ((GameObject)Named(script.GetType().GetField("canvasCine") != null ? "canvasCine" : "canvasUI", typeof(GameObject), script)).transform;
            else
                go.SetActive(false);
            if (type != typeof(GameObject) && !go.GetComponent(type)) go.AddComponent(type);
        }
        return type == typeof(GameObject) ? go : (object)go.GetComponent(type);
    }
}
