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
        Engine.Register("Loading", Loading);
        Engine.Register("Menu", Menu);
        Engine.Register("Store", Store);
        for (int i = 1; i <= 15; i++)
        {
            Engine.Register("Level" + i, Level);
        }
    }

    /// <summary>Fills the script's unset public fields; "field=N" gives an array's size, or 0 to leave a field unset.</summary>
    static void Wire(MonoBehaviour script, params string[] sizes)
    {
        var size = sizes.Select(s => s.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if (field.GetValue(script) != null || field.IsDefined(typeof(HideInInspector)) || size.GetValueOrDefault(field.Name, 1) == 0)
            {
                continue;
            }
            if (type.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(type.GetElementType()))
            {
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
        if (type == typeof(Sprite) || type == typeof(AudioClip))
        {
            return Activator.CreateInstance(type, name);
        }
        GameObject go = Child(name, parent);
        return type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.AddComponent(type);
    }

    static GameObject Child(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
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

    /// <summary>Every scene: the main camera, PlaySound (started first) and data_utility.</summary>
    static Camera Common(string music)
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<AudioSource>();
        var sound = new GameObject("PlaySound").AddComponent<PlaySound>();
        sound.gameObject.AddComponent<AudioSource>();
        sound.audio_listner_camera = camera.AddComponent<Camera>();
        Wire(sound, "awakeAudioSources=1", "awakeSoundSources=1");
        sound.awakeAudioSources[0].clip = new AudioClip(music);
        sound.awakeSoundSources[0].clip = new AudioClip("ambience");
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
        GameObject levelCamera = Child("levelScreen_Camera", null, false);
        levelCamera.AddComponent<MoveCamera>();
        menu.levelCamera = levelCamera;
        map.levelScreen_Camera = levelCamera.transform;
        Wire(menu, "control_selectors=3");
        Hide(menu.quitDialogue, menu.settingDialogue, menu.levelsDialogue, menu.levels_info, menu.loading_panel);
        menu.quality_dropdown.onValueChanged = value => menu.quality_Setting();
        map._levels = Enumerable.Range(1, 15).Select(i => Child("Level" + i, map.gameObject)).ToArray();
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
        Wire(store, "all_vehicles=8", "control_selectors=3", "current_vehicle=0");
        for (int i = 0; i < store.all_vehicles.Length; i++)
        {
            store.all_vehicles[i].transform.position = new Vector3(i * 10f, 0f, 0f);
            Hide(store.all_vehicles[i]);
        }
        Hide(store.rewarded_dialogue, store.notEnough_cashPanel, store.loading_panel, store.control_Selection_panel);
        store.loading_text_1.transform.parent = store.rewarded_dialogue.transform;
        store.loading_text_2.transform.parent = store.notEnough_cashPanel.transform;
        store.vehicle_price.transform.parent = Child("vehicle_price_bg", store.gameObject).transform;
    }

    static void Level()
    {
        Common("level_music");
    }
}
