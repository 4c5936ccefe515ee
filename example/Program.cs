using System;
using System.IO;
using System.Linq;
using UnityEngine;

// Plays Unity's part on the stand-in: the main menu, a level choice, then a level.
Console.WriteLine("== Main menu ==");
MyMenu menu = Scenes.Menu();
Engine.Frame();
string Panels() => $"main {menu.Main_Menu.activeSelf}, levels {menu.Levels_Menu.activeSelf}, more games {menu.More_Games_Menu.activeSelf}";
Console.WriteLine($"panels: {Panels()}; music playing: {menu.GetComponent<AudioSource>().isPlaying}");
Console.WriteLine($"levels open: {PlayerPrefs.GetInt("Level_Locked")}, locks shown: {menu.Level_Locks.Count(l => l.activeSelf)} of {menu.Level_Locks.Length}");
menu.Play();
Console.WriteLine($"Play -> panels: {Panels()}");
// Only level 1 is open after the first Start on an empty store, so this loads nothing and
// loadedLevel stays 0 even after 5 s.
menu.Goto_Level3();
Engine.Run(5);
Console.WriteLine($"Goto_Level3 (closed) -> scene loaded: {Application.loadedLevel}");
menu.Goto_Level1();
Console.WriteLine($"Goto_Level1 -> loading shown: {menu.ShowLoading.activeSelf}");
// Loading comes 4 s after the call, so at 3.9 s nothing is loaded and 0.2 s later level 1 is.
Engine.Run(3.9f);
Console.WriteLine($"after 3.9 s scene loaded: {Application.loadedLevel}");
Engine.Run(0.2f);
Console.WriteLine($"after 4.1 s scene loaded: {Application.loadedLevel}");

Console.WriteLine("== Level 1 ==");
Engine.log = TextWriter.Null; // the creatures print every frame to Unity's log
gui_script.HEALTH = PlayerPrefs.GetInt("TotalHealth");
Transform player = Scenes.Player(new Vector3(0, 0, 0));
GameObject bullet = Scenes.Bullet(new Vector3(0, 1, 0));
flyingscript flyer = Scenes.Flyer(new Vector3(0, 20, 50), new Vector3(40, 20, 50), new Vector3(40, 20, 90), new Vector3(0, 20, 90));
var wolf = Scenes.Predator(typeof(wolfscript), player, new Vector3(0, 0, -100));
// The first seven types, which leaves out wolfscript, each 20 units from the player at angle n
// radians, inside the 25-unit attack reach.
var creatures = Scenes.Predators.Take(7).Select((type, n) =>
    Scenes.Predator(type, player, new Vector3(20 * MathF.Sin(n), 0, 20 * MathF.Cos(n)))).ToList();
int sounds = 0;
void Run(float seconds)
{
    // Stopping the player's sound each frame lets the next attack's Play be counted as a new
    // sound.
    for (float end = Time.time + seconds; Time.time < end; Engine.Frame())
        if (player.audio.isPlaying) { sounds++; player.audio.Stop(); }
}
Run(2.5f);
Console.WriteLine($"7 predators bite for 2.5 s: health {PlayerPrefs.GetInt("TotalHealth")} -> {gui_script.HEALTH}, attack sounds {sounds}, overlays drawn {GUI.drawn.Count}");
foreach (var creature in creatures)
    for (int shot = 0; shot < 5; shot++)
        Scenes.Hit(creature, bullet);
Console.WriteLine($"7 predators shot 5 times each: score {gui_script.currentscore}");
// Every die delay of these seven types is at most 4 s, so 4.5 s is enough to remove each one
// killed above.
Run(4.5f);
Console.WriteLine($"4.5 s later predators left: {creatures.Count(c => c)}; flyer flew to {flyer.transform.position}");
bullet.transform.position = wolf.transform.position + new Vector3(0, 0, 5);
Run(1);
Console.WriteLine($"a bullet passes 5 units from the wolf: it charges, 100 -> {Vector3.Distance(wolf.transform.position, player.position):0} from the player");
Run(2);
Vector3 flyerAt = flyer.transform.position;
Run(1);
Console.WriteLine($"the wolf comes within 60: flyers move {wolfscript.ismove}, flyer still: {flyerAt.Equals(flyer.transform.position)}");
for (int shot = 0; shot < 3; shot++)
    Scenes.Hit(wolf, bullet);
Run(2.5f);
Console.WriteLine($"wolf shot 3 times: score {gui_script.currentscore}, wolf left: {(bool)wolf}");
