/*
 * Builds each game scene by name. Register maps the names to builder methods for Host.Load, and
 * Program loads "home" first. Each builder creates GameObjects with Obj and sets the components'
 * public fields by hand. Prefabs are built on a live object and then passed to Host.MakePrefab.
 * Game adds the pieces that every game scene shares, and clips and sprites carry only a name.
 */
using System;
using Affdex;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes that the scripts load, built by name as the Unity player loads them: the project's
/// own classes wired as a scene wires them, with blank sprites and clips.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Program loads "home" at start, so this name must stay registered.
        Host.RegisterScene("home", Home);
        Host.RegisterScene("game1", Game1);
        Host.RegisterScene("game2", Game2);
        Host.RegisterScene("game3", Game3);
        Host.RegisterScene("game4", Game4);
        Host.RegisterScene("game5", Game5);
        Host.RegisterScene("game6", Game6);
        Host.RegisterScene("game7", Game7);
    }

    static void Home()
    {
        // Home calls Ui but not Game, so it has no GameManager, and its UIControl's GameManagerObj
        // is never set.
        Ui();
        Obj("DetectCam").AddComponent<DetectCam>();
        Obj("Title", 0, 3).AddComponent<BaiDong>();
        var light = Obj("TitleLight", 0, 3);
        light.AddComponent<SpriteRenderer>();
        light.AddComponent<LightColorChange>();
        // Tagged "Untagged", so the "GameTapStart" tag lookups in HeroShooter and Spawn7 never
        // find this text.
        Blinking("TapToPlay", "Untagged");
        Obj("Cloud", 2, 4).AddComponent<CloudMove>();
    }

    static void Game1()
    {
        Game<GameListener>();
        var hero = Hero("Shooter", 0, -3);
        var shooter = hero.AddComponent<HeroShooter>();
        shooter.source = hero.AddComponent<AudioSource>();
        shooter.dieClip = Clip("die");
        shooter.gun = hero.AddComponent<Gun>();
        // The lambda both adds Bullet and gives it its own AudioSource on the prefab object.
        shooter.gun.bullet = Prefab("Bullet", "Untagged", bullet => bullet.AddComponent<Bullet>().source = bullet.AddComponent<AudioSource>());
        // Tagged "Enemy" because HeroShooter.OnTriggerEnter2D ends a run only on that tag.
        Obj("SpawnBullet", 0, 5).AddComponent<SpawnBullet>().bullet2Prefab = Prefab("Tank", "Enemy", enemy =>
        {
            enemy.AddComponent<SpriteRenderer>();
            enemy.AddComponent<Enemy>();
        });
        Obj("Background1", 0, 0).AddComponent<BackgroundTransform>();
        Obj("Background2", 0, 8.52f).AddComponent<BackgroundTransform>();
    }

    static void Game2()
    {
        Game<GameListener2>();
        var boat = Hero("Boat", -1.5f, 0);
        var hero = boat.AddComponent<heroQST>();
        hero.BoatSprites = Sprites("boat", 2);
        hero.source = boat.AddComponent<AudioSource>();
        hero.dieClip = Clip("die");
        hero.scoreClip = Clip("score");
        Obj("Spawn2", 3.5f, 0).AddComponent<Spawn2>().stickPrefab = Prefab("Stick", "Enemy", stick =>
        {
            stick.AddComponent<Stick>();
            // Gap is a child at the stick's own origin, so every copy of the Stick prefab carries
            // one.
            Obj("Gap", 0, 0, "Untagged", stick);
        });
    }

    static void Game3()
    {
        Game<GameListener3>();
        var bird = Hero("Bird", -1, 0);
        // Kinematic, so the body is moved only by code and not by gravity or collisions.
        bird.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        var hero = bird.AddComponent<BirdHero>();
        hero.BirdSprites = Sprites("bird", 2);
        hero.source = bird.AddComponent<AudioSource>();
        hero.clip1 = Clip("flap");
        hero.clip2 = Clip("die");
        hero.scoreClip = Clip("score");
        Obj("Spawn3", 3.5f, 0).AddComponent<Spawn3>().stickPrefab = Prefab("StickBird", "Enemy", stick => stick.AddComponent<StickBird>());
        Obj("Cloud", 1, 3).AddComponent<CloudMove>();
        Obj("Ground", 0, -4).AddComponent<GroundMove>();
    }

    static void Game4()
    {
        Game<GameListener4>();
        var copter = Hero("Copter", 0, -2.5f);
        // Only the copter is scaled down, to a fifth on x and y.
        copter.transform.localScale = new Vector3(0.2f, 0.2f, 1);
        copter.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        var hero = copter.AddComponent<HeroCopter>();
        hero.CopterSprites = Sprites("copter", 2);
        hero.source = copter.AddComponent<AudioSource>();
        hero.dieClip = Clip("die");
        Obj("Spawn4", 0, 5.5f).AddComponent<Spawn4>().stickPrefab = Prefab("StickGame4", "Enemy", stick => stick.AddComponent<StickGame4>());
        Obj("Ground", 0, -4).AddComponent<GroundDown>();
        Obj("Background1", 0, 0).AddComponent<BackgroundTransform>();
        Obj("Background2", 0, 8.52f).AddComponent<BackgroundTransform>();
        Obj("ScoreTriger", 0, -3.5f).AddComponent<ScoreTriger>();
    }

    static void Game5()
    {
        Game<GameListener5>();
        var roller = Hero("Roller", -1.5f, -3);
        roller.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        var hero = roller.AddComponent<HeroSmile>();
        hero.HeroSprites1 = Sprites("smile", 2);
        hero.HeroSprites2 = Sprites("still", 2);
        hero.source = roller.AddComponent<AudioSource>();
        hero.dieClip = Clip("die");
        var spawn = Obj("Spawn5", 3, 0).AddComponent<Spawn5>();
        spawn.Obs1Prefab = Prefab("Obs1", "Enemy", obstacle => obstacle.AddComponent<Obs1Game5>());
        spawn.Obs2Prefab = Prefab("Obs2", "Enemy", obstacle => obstacle.AddComponent<Obs2Game5>());
        spawn.ObsParentObj = Obj("Obstacles");
        // Both ground pieces are tagged "Ground" and start 6.7 apart on x.
        Obj("Ground1", 0, -4.3f, "Ground").AddComponent<Ground5>();
        Obj("Ground2", 6.7f, -4.3f, "Ground").AddComponent<Ground5>();
    }

    static void Game6()
    {
        Game<GameListener6>();
        var emoji = Hero("Emoji", 0, -0.7f);
        var hero = emoji.AddComponent<HeroEmoji>();
        hero.HeroSprites = Sprites("emoji", 3);
        hero.source = emoji.AddComponent<AudioSource>();
        hero.moveClip = Clip("move");
        hero.dieClip = Clip("die");
        hero.myscoreClip = Clip("score");
        // Three rings at these heights; each gets an active huan with Huan, and a huanbg and a
        // star that start hidden.
        foreach (float y in new[] { -1.9f, 0.5f, 2.9f })
        {
            var ring = Obj("Ring" + y, 0, y);
            Obj("huan", 0, 0, "Untagged", ring).AddComponent<Huan>();
            Obj("huanbg", 0, 0, "Untagged", ring).SetActive(false);
            Obj("star", 0, 0, "Untagged", ring).SetActive(false);
        }
        var monsters = new GameObject[7];
        for (int i = 0; i < monsters.Length; i++)
            monsters[i] = Prefab("Monster" + (i + 1), "Enemy", monster => monster.AddComponent<SpriteRenderer>());
        Obj("Spawn6").AddComponent<Spawn6>().MosterPrefabs = monsters;
    }

    static void Game7()
    {
        Game<GameListener7>();
        var spawn = Obj("Spawn7", 0, 6).AddComponent<Spawn7>();
        spawn.FacePrefabs = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            // CurrentFace counts from 1, so Face1 gets 1 and Face12 gets 12.
            int face = i + 1;
            spawn.FacePrefabs[i] = Prefab("Face" + face, "Untagged", icon =>
            {
                icon.AddComponent<SpriteRenderer>();
                var controller = icon.AddComponent<FacesController>();
                controller.CurrentFace = face;
                controller.source = icon.AddComponent<AudioSource>();
                controller.ScoreClip = Clip("score");
                // Part of each icon prefab: a hidden child with its own sprite, 0.5 above the
                // icon.
                controller.addScore = Obj("addScore", 0, 0.5f, "Untagged", icon);
                controller.addScore.AddComponent<SpriteRenderer>();
                controller.addScore.SetActive(false);
            });
        }
        // Spawn7.Start copies this renderer to a static and sets its scale to zero.
        spawn.myComeOnObj = Obj("ComeOn", 0, 1).AddComponent<SpriteRenderer>();
        // Sprites named comeon0, comeon1 and comeon2.
        spawn.myComeOnSprites = Sprites("comeon", 3);
    }

    /// <summary>What every game scene holds, with the game's face listener.</summary>
    static void Game<TListener>() where TListener : ImageResultsListener, new()
    {
        var manager = Obj("GameManager");
        manager.AddComponent<GameManager>();
        Obj("ScreenCorder").AddComponent<ScreenCorder>();
        // Ui returns the UIControl, and GameManagerObj links it to this scene's manager object.
        Ui().GameManagerObj = manager;
        var quad = Obj("CameraQuad", 1.8f, 3.5f);
        quad.AddComponent<MeshRenderer>();
        // ViewCam reads from the CameraInput on the same quad, whose Awake makes the
        // WebCamTexture.
        quad.AddComponent<ViewCam>().cameraInput = quad.AddComponent<CameraInput>();
        // Commands.Face sends results to every ImageResultsListener, so this game's listener is
        // the one that hears them.
        Obj("Detector").AddComponent<TListener>();
        // The tag lets HeroShooter and Spawn7 find and hide the tip with FindGameObjectWithTag.
        Obj("GameTip", 0, 1, "GameTip");
        Blinking("GameTapStart", "GameTapStart");
    }

    static UIControl Ui()
    {
        var ui = Obj("UIControl").AddComponent<UIControl>();
        ui.source = ui.gameObject.AddComponent<AudioSource>();
        // The music plays through the UIControl's own AudioSource, and clicks use a separate clip.
        ui.source.clip = Clip("music");
        ui.clickClip = Clip("click");
        ui.soundOnBtn = Obj("SoundOnBtn");
        ui.soundOffBtn = Obj("SoundOffBtn");
        ui.RecOnBtn = Obj("RecOnBtn");
        ui.RecOffBtn = Obj("RecOffBtn");
        // The popups start inactive.
        ui.PauseCanvasObj = Hidden("PauseCanvas");
        ui.NoLifeObj = Hidden("NoLifePopup");
        ui.cameraObj = Hidden("CameraPopup");
        // SigmobADs.Awake keeps the first instance across loads, so a later scene's copy destroys
        // itself.
        Obj("SigmobADs").AddComponent<SigmobADs>();
        return ui;
    }

    static void Blinking(string name, string tag)
    {
        var text = Obj(name, 0, -1, tag);
        text.AddComponent<Text>();
        text.AddComponent<ColorChange>();
    }

    static GameObject Hero(string name, float x, float y)
    {
        // Every hero is tagged Player and has a SpriteRenderer.
        var hero = Obj(name, x, y, "Player");
        hero.AddComponent<SpriteRenderer>();
        return hero;
    }

    static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        // The parent is set before localPosition, so x and y are relative to it. Without a parent
        // they are world coordinates.
        if (parent) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Hidden(string name)
    {
        var go = Obj(name);
        go.SetActive(false);
        return go;
    }

    static GameObject Prefab(string name, string tag, Action<GameObject> build)
    {
        var go = Obj(name, 0, 0, tag);
        // build runs on the live object first, so the components and children it adds are in what
        // MakePrefab receives. The fields keep MakePrefab's result, not go.
        build(go);
        return Host.MakePrefab(go);
    }

    /// <summary>
    /// A clip that has only a name, with no audio data.
    /// </summary>
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static Sprite[] Sprites(string name, int count)
    {
        var sprites = new Sprite[count];
        // Example: Sprites("boat", 2) gives sprites named boat0 and boat1.
        for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = name + i };
        return sprites;
    }
}
