/*
 * Builds each scene object by hand with the fields a Unity scene would set, and stands in for
 * physics by sending OnCollisionEnter. Every object made here joins Engine's list, and its scripts
 * wake and start on the next frame.
 */
using System;
using UnityEngine;

/// <summary>
/// Unity's part: builds the scenes it would load from the game's own scripts, setting their fields
/// as a scene does, and hands them what the physics would.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program takes the first seven of these, so keeping wolfscript last keeps it out of that
    /// group.
    /// </summary>
    public static readonly Type[] Predators =
    {
        typeof(carnotaurus), typeof(carnotaurus1), typeof(dianasor_script), typeof(lionScript),
        typeof(spinosaurus), typeof(stegosaurus), typeof(triceratops), typeof(wolfscript),
    };

    public static MyMenu Menu()
    {
        var menuObject = new GameObject("Menu");
        menuObject.AddComponent<AudioSource>();
        var menu = menuObject.AddComponent<MyMenu>();
        menu.Main_Menu = new GameObject("Main_Menu");
        menu.Levels_Menu = new GameObject("Levels_Menu");
        menu.More_Games_Menu = new GameObject("More_Games_Menu");
        menu.ShowLoading = new GameObject("ShowLoading");
        // Six locks, the first for level 1; MenuTests expects lock v to be hidden while level v +
        // 1 is open.
        menu.Level_Locks = new GameObject[6];
        for (int v = 0; v < menu.Level_Locks.Length; v++)
            menu.Level_Locks[v] = new GameObject("Lock_Level" + (v + 1));
        menu.SoundIn = new GameObject("SoundIn");
        menu.SoundOut = new GameObject("SoundOut");
        menu.Soundclip = new AudioClip { name = "music" };
        menu.VoiceClip = new AudioClip { name = "voice" };
        return menu;
    }

    public static Transform Player(Vector3 at)
    {
        var player = Placed("Player", at);
        player.tag = "Player";
        // The predators' attacks play this source; Program and the tests read isPlaying to count
        // attack sounds.
        player.AddComponent<AudioSource>().clip = new AudioClip { name = "attack" };
        return player.transform;
    }

    /// <summary>One of the eight predators, given the player as Target and its overlay texture.</summary>
    public static MonoBehaviour Predator(Type type, Transform player, Vector3 at)
    {
        var creature = Placed(type.Name, at);
        creature.AddComponent<Animation>();
        var script = (MonoBehaviour)creature.AddComponent(type);
        // Each predator type must declare a public field named Target, or GetField returns null
        // and SetValue throws.
        type.GetField("Target").SetValue(script, player);
        // lionScript names its overlay texture Bloodtex; the other seven name it tex.
        type.GetField(type == typeof(lionScript) ? "Bloodtex" : "tex").SetValue(script, new Texture { name = "blood" });
        return script;
    }

    public static flyingscript Flyer(Vector3 at, Vector3 a, Vector3 b, Vector3 c)
    {
        var bird = Placed("flyer", at);
        bird.AddComponent<Animation>();
        var flyer = bird.AddComponent<flyingscript>();
        flyer.pointa = Placed("a", a);
        flyer.pointb = Placed("b", b);
        flyer.pointc = Placed("c", c);
        return flyer;
    }

    static GameObject Placed(string name, Vector3 at)
    {
        var placed = new GameObject(name);
        placed.transform.position = at;
        return placed;
    }

    public static GameObject Bullet(Vector3 at)
    {
        var bullet = Placed("bullet", at);
        // Per the tests, only an object with this tag counts as a hit; an untagged one is ignored.
        bullet.tag = "Bullet";
        return bullet;
    }

    /// <summary>The physics' part: the object hits the creature.</summary>
    public static void Hit(Component creature, GameObject by)
    {
        // SendMessage calls OnCollisionEnter on every component of the creature, the script
        // included, with the bullet's transform as the other.
        creature.gameObject.SendMessage("OnCollisionEnter", new Collision(by.transform));
    }
}
