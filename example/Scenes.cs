/*
 * Builds every scene in code instead of from scene files. Register maps each name to a builder,
 * and Level serves all fifteen levels. A builder creates root objects and scripts. Wire then uses
 * reflection to fill each script's null public Unity-object fields with new child objects,
 * components or named assets, so that scripts find what they read. The builder then hides panels,
 * moves texts into their dialogs and places the level props along the z axis. Engine runs a
 * builder before sending Awake and OnEnable, so all of this is in place before any script runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, in build order, built as the inspector would wire them: each public field a script
/// reads gets a child object named after the field, with the component its type needs.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Registration order sets the build index: Loading is 0, Menu 1, Store 2, and Level1 to
        // Level15 are 3 to 17.
        Engine.Register("Loading", Loading);
        Engine.Register("Menu", Menu);
        Engine.Register("Store", Store);
        for (int i = 1; i <= 15; i++)
        {
            // All fifteen levels share one builder, so each is built with the same objects.
            Engine.Register("Level" + i, Level);
        }
    }

    /// <summary>Fills the script's unset public fields; "field=N" gives an array's size, or 0 to leave a field unset.</summary>
    static void Wire(MonoBehaviour script, params string[] sizes)
    {
        // For example, "all_vehicles=8" maps all_vehicles to 8. A size with no '=' throws
        // IndexOutOfRangeException, and naming a field twice throws ArgumentException.
        var size = sizes.Select(s => s.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            // A field is skipped when it is already set, so values a builder assigns before Wire
            // are kept. It is also skipped when it carries HideInInspector or is given size 0. The
            // default of 1 lets unlisted single fields through.
            if (field.GetValue(script) != null || field.IsDefined(typeof(HideInInspector)) || size.GetValueOrDefault(field.Name, 1) == 0)
            {
                continue;
            }
            if (type.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(type.GetElementType()))
            {
                // An array with no size entry gets length 0, so it becomes empty rather than
                // staying null. "control_selectors=3" makes children control_selectors1 to
                // control_selectors3.
                var items = Array.CreateInstance(type.GetElementType(), size.GetValueOrDefault(field.Name));
                for (int i = 0; i < items.Length; i++)
                {
                    items.SetValue(Make(type.GetElementType(), field.Name + (i + 1), script.gameObject), i);
                }
                field.SetValue(script, items);
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                field.SetValue(script, Make(type, field.Name, script.gameObject));
            }
        }
    }

    static object Make(Type type, string name, GameObject parent)
    {
        // Sprites and clips are assets and not components, so they are made from their name alone
        // and add no object to the scene.
        if (type == typeof(Sprite) || type == typeof(AudioClip))
        {
            return Activator.CreateInstance(type, name);
        }
        GameObject go = Child(name, parent);
        // A GameObject field gets the new child itself and a Transform field gets its transform.
        // Any other type is added to the child as a component, so a Text field gets a child
        // holding a Text.
        return type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.AddComponent(type);
    }

    static GameObject Child(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        // A missing parent leaves the object at the root.
        go.transform.parent = parent ? parent.transform : null;
        go.SetActive(active);
        return go;
    }

    static void Hide(params GameObject[] objects)
    {
        foreach (var go in objects)
        {
            go.SetActive(false);
        }
    }

    static void Into(GameObject holder, params Component[] parts)
    {
        foreach (var part in parts)
        {
            // Moving these into the holder means that hiding the holder also hides them.
            part.transform.parent = holder.transform;
        }
    }

    /// <summary>Every scene: the main camera, PlaySound (started first) and data_utility.</summary>
    static Camera Common(string music)
    {
        // The MainCamera tag is what Camera.main looks for.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<AudioSource>();
        var sound = new GameObject("PlaySound").AddComponent<PlaySound>();
        sound.gameObject.AddComponent<AudioSource>();
        sound.audio_listner_camera = camera.AddComponent<Camera>();
        // Both arrays get exactly one source, so index 0 below exists. Their clips are set only
        // after Wire has created them.
        Wire(sound, "awakeAudioSources=1", "awakeSoundSources=1");
        sound.awakeAudioSources[0].clip = new AudioClip(music);
        sound.awakeSoundSources[0].clip = new AudioClip("ambience");
        // data_utility is added without Wire, so its public fields keep their defaults.
        new GameObject("data_utility").AddComponent<data_utility>();
        return sound.audio_listner_camera;
    }

    static void Loading()
    {
        Common("loading_music");
        var loader = new GameObject("Load_level").AddComponent<Load_level>();
        loader.level_name = "Menu";
        Wire(loader);
    }

    static void Menu()
    {
        Common("menu_music");
        new GameObject("AudioSetting").AddComponent<AudioSetting>();
        var menu = new GameObject("Menu_Manager").AddComponent<Menu_Manager>();
        var map = new GameObject("Level_Screen").AddComponent<Level_Screen>();
        // The camera starts inactive, so its MoveCamera is not woken when the scene loads.
        GameObject levelCamera = Child("levelScreen_Camera", null, false);
        var pan = levelCamera.AddComponent<MoveCamera>();
        // The map's bounds span Level_Screen's camera spots; the camera starts at Level1's.
        pan.x_min = 163f; pan.x_max = 426f; pan.y_min = 102f; pan.y_max = 230f;
        levelCamera.transform.position = new Vector3(163f, 167f, 48.8f);
        menu.levelCamera = levelCamera;
        map.levelScreen_Camera = levelCamera.transform;
        // levelCamera is already set and is kept. control_selectors gets three children.
        Wire(menu, "control_selectors=3");
        // Hiding must follow Wire, because Wire creates these panels.
        Hide(menu.quitDialogue, menu.settingDialogue, menu.levelsDialogue, menu.levels_info, menu.loading_panel);
        // The stub Dropdown calls this action when its value changes, so "set quality_dropdown 2"
        // reaches quality_Setting.
        menu.quality_dropdown.onValueChanged = value => menu.quality_Setting();
        // _levels is set before Wire, so Wire keeps these fifteen children named Level1 to
        // Level15.
        map._levels = Enumerable.Range(1, 15).Select(i => Child("Level" + i, map.gameObject)).ToArray();
        // The map shares the menu's loading panel. Because this is set before Wire, the map does
        // not get a panel of its own.
        map.loadingPanel = menu.loading_panel;
        Wire(map, "locked_level=15", "glowing_images=15", "level_Images=15");
        Hide(map.more_levels_text, map.locked_button);
        map.play_button.AddComponent<animate_btn>();
    }

    static void Store()
    {
        Camera camera = Common("store_music");
        var store = new GameObject("Store_Manager").AddComponent<Store_Manager>();
        store.sc2D = camera.gameObject.AddComponent<SmoothCamera2D>();
        // current_vehicle=0 leaves that field null. all_vehicles gets eight children.
        Wire(store, "all_vehicles=8", "control_selectors=3", "current_vehicle=0");
        for (int i = 0; i < store.all_vehicles.Length; i++)
        {
            // The cars are spaced 10 units apart on x and all start hidden.
            store.all_vehicles[i].transform.position = new Vector3(i * 10f, 0f, 0f);
            Hide(store.all_vehicles[i]);
        }
        Hide(store.rewarded_dialogue, store.notEnough_cashPanel, store.loading_panel, store.control_Selection_panel);
        Into(store.rewarded_dialogue, store.loading_text_1);
        Into(store.notEnough_cashPanel, store.loading_text_2);
        // The price text is moved under a new vehicle_price_bg child of Store_Manager.
        Into(Child("vehicle_price_bg", store.gameObject), store.vehicle_price);
    }

    static void Level()
    {
        Common("level_music");
        var manager = new GameObject("Game_Manager").AddComponent<Game_Manager>();
        // One active root object serves as the hit particle prefab for all eight cars.
        var hitParticles = Child("hit_particles", null);
        // The eight inactive cars are assigned before Wire, so Wire keeps them.
        manager.all_vehicles = Enumerable.Range(1, 8).Select(i => Car("all_vehicles" + i, manager.gameObject, hitParticles)).ToArray();
        Wire(manager, "control_switch_sprites=3");
        Hide(manager.pauseDialogue, manager.completeDialogue, manager.failedDialogue, manager.respawnDialogue,
            manager.repositionDialogue, manager.loading_panel, manager.coins_icon);
        // Putting the buttons and texts inside the respawn dialog makes hiding the dialog hide
        // them too.
        Into(manager.respawnDialogue, manager.respawn_Button.transform, manager.watchVideo_Button.transform, manager.watch_video_text, manager.loading_text);
        Into(manager.repositionDialogue, manager.loading_text_repo);
        Into(manager.completeDialogue, manager.time_BonusText, manager.coins_icon.transform);
        Into(manager.failedDialogue, manager.TimeOver_Text);
        // Each of the two dialogs gets a fade_out child with an Image.
        foreach (GameObject dialog in new[] { manager.respawnDialogue, manager.repositionDialogue })
        {
            GameObject fade = Child("fade_out", dialog);
            fade.AddComponent<Image>();
            fade.AddComponent<fade_out>();
        }
        // startPoint is a transform made by Wire, and StartCheckPoint is placed on it.
        manager.startPoint.position = new Vector3(0f, 1f, 0f);
        new GameObject("StartCheckPoint").transform.position = manager.startPoint.position;
        new GameObject("Timer").AddComponent<Timer>();
        // timer_text is a Text child of gamePlayDialogue, which Wire created just above.
        Child("timer_text", manager.gamePlayDialogue).AddComponent<Text>();
        // The finish lies 500 units ahead on z, and the fall zone 50 units below the track.
        Placed<finish_line>("Finish", new Vector3(0f, 1f, 500f));
        Placed<fall_trigger>("fall_zone", new Vector3(0f, -50f, 0f));
        Props();
    }

    /// <summary>The level props, each wired to what it reads.</summary>
    static void Props()
    {
        // Props run along z: checkpoint at 100, reposition checkpoint at 150, activator at 200,
        // bridge at 250, bridge exit at 270, platforms at 300 and 310, and the truck at 350.
        Wire(Placed<checkpoint>("checkpoint", new Vector3(0f, 1f, 100f)));
        var reposition = Placed<checkpoint>("reposition_checkpoint", new Vector3(0f, 1f, 150f));
        reposition.isReposition = true;
        Wire(reposition);
        var activator = Placed<environment_activator>("environment_activator", new Vector3(0f, 1f, 200f));
        Wire(activator);
        Hide(activator.upcoming_objects);
        var bridge = Placed<jointStatus>("bridge", new Vector3(0f, 1f, 250f));
        // The bridge gets two plank bodies, made kinematic so the stub Rigidbody does not move
        // them.
        Wire(bridge, "BridgeRigidbody=2");
        foreach (var plank in bridge.BridgeRigidbody)
        {
            plank.isKinematic = true;
        }
        var bridgeExit = Placed<jointStatus>("bridge_exit", new Vector3(0f, 1f, 270f));
        // The exit shares the same plank array, so both scripts act on the same bodies. The exit
        // starts in the rigid state.
        bridgeExit.BridgeRigidbody = bridge.BridgeRigidbody;
        bridgeExit.currentStatus = jointStatus.bridgeStatus.rigid;
        var platforms = new GameObject("reset_rigid_positions").AddComponent<reset_rigid_positions>();
        // Both platforms hang under reset_rigid_positions, which sits at the origin, so their
        // local z equals their world z.
        platforms.fall_objs = new[] { Platform("platform1", platforms, 300f), Platform("platform2", platforms, 310f) };
        var truck = Placed<moveVehicleFWD>("truck", new Vector3(50f, 1f, 350f));
        truck.gameObject.AddComponent<Rigidbody>().mass = 1000f;
        Wire(truck);
        Hide(truck.enable_obj);
        // Placed<Collider> returns the collider it added, so the tag is set through that collider.
        Placed<Collider>("WorldBounds", new Vector3(-50f, 1f, 350f)).tag = "WorldBounds";
        Placed<Collider>("wall", new Vector3(3f, 1f, 50f));
        // The three children of scenery are empty objects.
        var scenery = new GameObject("scenery").AddComponent<MeshCombiner>();
        foreach (var part in new[] { "rocks", "trees", "fence" })
        {
            Child(part, scenery.gameObject);
        }
    }

    /// <summary>A frozen falling platform that knows its place.</summary>
    static GameObject Platform(string name, Component parent, float z)
    {
        // The platform is placed at the origin first and then moved under its holder to local z,
        // so z counts from the holder.
        var platform = Placed<rigid_fall>(name, Vector3.zero);
        platform.transform.parent = parent.transform;
        platform.transform.localPosition = new Vector3(0f, 1f, z);
        platform.y = 1f;
        platform.z = z;
        var body = platform.gameObject.AddComponent<Rigidbody>();
        body.useGravity = false;
        // No gravity and FreezeAll keep the platform still.
        body.constraints = RigidbodyConstraints.FreezeAll;
        return platform.gameObject;
    }

    /// <summary>An inactive car prefab tagged Player, with a child collider tagged PlayerCollider.</summary>
    static GameObject Car(string name, GameObject parent, GameObject hitParticles)
    {
        // Each car starts inactive, so none of its scripts wake at load.
        GameObject car = Child(name, parent, false);
        car.tag = "Player";
        car.AddComponent<Rigidbody>().mass = 1000f;
        car.AddComponent<Collider>();
        car.AddComponent<Animator>();
        car.AddComponent<RCCCarControllerV2>();
        car.AddComponent<RCCCarCameraConfig>();
        var rays = car.AddComponent<CarRayControl>();
        rays.car = car;
        rays.hitParticlePrefab = hitParticles;
        car.AddComponent<boost_effect>().boost_particles = Child("boost_particles", car, false);
        // This active child collider tagged PlayerCollider is what Host.PlayerCollider and the
        // trigger scripts look for.
        GameObject body = Child("PlayerCollider", car);
        body.tag = "PlayerCollider";
        body.AddComponent<Collider>();
        return car;
    }

    /// <summary>An object with a collider at that place, and the component T.</summary>
    static T Placed<T>(string name, Vector3 position) where T : Component
    {
        var go = new GameObject(name);
        go.transform.position = position;
        var collider = go.AddComponent<Collider>();
        // When T is Collider, the collider just added is returned. For any other T, a second
        // component T is added, so every placed object has a collider.
        return collider as T ?? go.AddComponent<T>();
    }
}
