/*
 * Checks the level's creatures against a player at the origin, each test running frames of a fresh
 * game set up by Fresh. It covers attack, run and idle ranges, bullet hits, kills and removal,
 * charges, the wolf stopping flyers, the flyer's patrol and the stopped scene. The constructor
 * turns sound on and places the player before any predator exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Fresh
{
    readonly Transform player;

    public LevelTests()
    {
        PlayerPrefs.SetInt("sound", 1);
        player = Scenes.Player(new Vector3(0, 0, 0));
    }

    float Distance(Component creature) => Vector3.Distance(creature.transform.position, player.position);

    [Theory]
    [InlineData(typeof(carnotaurus), "bite")]
    [InlineData(typeof(carnotaurus1), "bite")]
    [InlineData(typeof(dianasor_script), "swing1")]
    [InlineData(typeof(lionScript), "swing")]
    [InlineData(typeof(spinosaurus), "bite")]
    [InlineData(typeof(stegosaurus), "swing")]
    [InlineData(typeof(triceratops), "attack")]
    [InlineData(typeof(wolfscript), "standBite")]
    public void A_predator_within_25_attacks_hurts_sounds_once_a_second_while_sound_is_on_and_draws_its_overlay(Type type, string attackClip)
    {
        // 20 units away, inside the 25-unit attack reach, so the very first frame already plays
        // the attack clip and draws one overlay.
        var predator = Scenes.Predator(type, player, new Vector3(0, 0, 20));
        var sounds = new List<float>();
        // Unlike Engine.Run, this stops the player's sound after each frame and logs the time, so
        // every attack that plays is counted once.
        void Run(float seconds)
        {
            for (float end = Time.time + seconds; Time.time < end;)
            {
                Engine.Frame();
                if (player.audio.isPlaying) { sounds.Add(Time.time); player.audio.Stop(); }
            }
        }
        Run(0.02f);
        Assert.True(predator.animation.IsPlaying(attackClip));
        Assert.Single(GUI.drawn);
        Run(3.5f);
        // About 3.5 s of attacking must cost between 75 and 85 health, which leaves room for frame
        // timing.
        Assert.InRange(1000 - gui_script.HEALTH, 75, 85);
        Assert.Equal(3, sounds.Count);
        // Gaps of at least 0.99 s between logged sounds mean an attack sounds at most once a
        // second.
        Assert.All(sounds.Zip(sounds.Skip(1), (a, b) => b - a), gap => Assert.True(gap >= 0.99f));
        PlayerPrefs.SetInt("sound", 0);
        Run(2);
        Assert.Equal(3, sounds.Count);
        player.position = new Vector3(0, 0, -200);
        Run(0.1f);
        Assert.Empty(GUI.drawn);
    }

    [Theory]
    [MemberData(nameof(Predators))]
    public void Between_25_and_30_a_predator_only_runs_and_beyond_it_does_nothing(Type type)
    {
        var near = Scenes.Predator(type, player, new Vector3(0, 0, 27));
        var far = Scenes.Predator(type, player, new Vector3(0, 0, 70));
        // Engine.Run ends half a step early: 0.04 - 0.01 leaves 0.03 s, so exactly two frames run,
        // at +0.02 and +0.04.
        Engine.Run(0.04f);
        Assert.True(near.animation.IsPlaying("run"));
        Assert.False(far.animation.IsPlaying("run"));
        Assert.Equal(1000, gui_script.HEALTH);
        Assert.Empty(GUI.drawn);
    }

    [Theory]
    [InlineData(typeof(carnotaurus), "run", 5, "die", 4f)]
    [InlineData(typeof(carnotaurus1), "run", 5, "die", 4f)]
    [InlineData(typeof(dianasor_script), "run", 5, "die", 3f)]
    [InlineData(typeof(lionScript), "run", 5, "die", 4f)]
    [InlineData(typeof(spinosaurus), "run", 5, "die", 4f)]
    [InlineData(typeof(stegosaurus), "run", 5, "die", 4f)]
    [InlineData(typeof(triceratops), "run", 3, "die", 4f)]
    [InlineData(typeof(wolfscript), "runBite", 3, "death", 2f)]
    public void Only_bullets_count_the_first_charges_the_killing_one_scores_and_removes_it(Type type, string chargeClip, int killingHit, string dieClip, float delay)
    {
        var predator = Scenes.Predator(type, player, new Vector3(0, 0, 100));
        Engine.Frame();
        Scenes.Hit(predator, new GameObject("rock"));
        Engine.Run(1.1f);
        // The rock has no Bullet tag, so the predator stays exactly 100 away.
        Assert.Equal(100, Distance(predator));
        var bullet = Scenes.Bullet(new Vector3(0, 0, 0));
        Scenes.Hit(predator, bullet);
        Engine.Run(1.1f);
        Assert.True(Distance(predator) < 90);
        Assert.True(predator.animation.IsPlaying(chargeClip));
        // With the first hit already made and the final one below, this brings the count to
        // killingHit; for 5, the loop adds hits 2, 3 and 4.
        for (int hit = 2; hit < killingHit; hit++)
            Scenes.Hit(predator, bullet);
        Assert.Equal(0, gui_script.currentscore);
        Scenes.Hit(predator, bullet);
        Assert.Equal(1, gui_script.currentscore);
        Assert.True(predator.animation.IsPlaying(dieClip));
        Vector3 diedAt = predator.transform.position;
        // With the player 20 away and a bullet on the body, a live predator would attack or
        // charge; the dead one must stay still and harmless until it is removed.
        player.position = diedAt + new Vector3(0, 0, 20);
        bullet.transform.position = diedAt;
        Engine.Run(delay - 0.1f);
        Assert.True(predator.gameObject);
        Assert.True(predator.animation.IsPlaying(dieClip));
        Assert.Equal(diedAt, predator.transform.position);
        Assert.Equal(1000, gui_script.HEALTH);
        // Removal comes delay seconds after the killing hit: the predator is still there 0.1 s
        // before that and gone 0.1 s after.
        Engine.Run(0.2f);
        Assert.False(predator.gameObject);
    }

    [Theory]
    [MemberData(nameof(Predators))]
    public void A_bullet_passing_within_10_starts_a_charge_and_others_2_s_later_run(Type type)
    {
        var predator = Scenes.Predator(type, player, new Vector3(0, 0, 100));
        // 12 units away, beyond the 10-unit reach, so the first second leaves the predator where
        // it was.
        var bullet = Scenes.Bullet(new Vector3(0, 0, 112));
        Engine.Run(1);
        Assert.Equal(100, Distance(predator));
        bullet.transform.position = new Vector3(0, 0, 105);
        Engine.Run(1.9f);
        Assert.True(Distance(predator) < 80);
        Assert.False(predator.animation.IsPlaying("run"));
        Engine.Run(0.2f);
        // Two seconds into the charge, the predators switch to run; the wolf charges with runBite
        // instead and does not switch.
        Assert.Equal(type != typeof(wolfscript), predator.animation.IsPlaying("run"));
    }

    [Fact]
    public void A_wolf_within_60_charges_and_stops_every_flyer()
    {
        var wolf = Scenes.Predator(typeof(wolfscript), player, new Vector3(0, 0, -70));
        var flyers = new[] { 0, 50 }.Select(x => Scenes.Flyer(new Vector3(x, 20, 0), new Vector3(x + 30, 20, 0), new Vector3(x + 30, 20, 30), new Vector3(x, 20, 30))).ToList();
        Engine.Run(1);
        Assert.True(wolfscript.ismove);
        Assert.Equal(70, Distance(wolf));
        Assert.All(flyers, f => Assert.True(f.transform.position.x > 5));
        // The wolf at z -70 is now 55 from the player, inside 60, so one frame clears ismove for
        // every flyer.
        player.position = new Vector3(0, 0, -15);
        Engine.Frame();
        Assert.False(wolfscript.ismove);
        var stopped = flyers.Select(f => f.transform.position).ToList();
        Engine.Run(1);
        Assert.Equal(stopped, flyers.Select(f => f.transform.position));
        Assert.True(Distance(wolf) < 45);
    }

    [Fact]
    public void A_flyer_patrols_a_b_c_a_turning_toward_its_waypoint()
    {
        var flyer = Scenes.Flyer(new Vector3(0, 20, 0), new Vector3(30, 20, 0), new Vector3(30, 20, 30), new Vector3(0, 20, 30));
        var route = new List<string>();
        for (int frame = 0; frame < 750; frame++)
        {
            Engine.Frame();
            // The flags tell which waypoint the flyer is heading for; route records each change
            // once, over 750 frames, or 15 s.
            string toward = flyer.pA ? "a" : flyer.pB ? "b" : "c";
            if (route.LastOrDefault() != toward)
            {
                route.Add(toward);
                if (route.Count == 2)
                {
                    Engine.Run(1.5f);
                    Vector3 heading = flyer.transform.rotation * Vector3.forward;
                    Vector3 toB = flyer.pointb.transform.position - flyer.transform.position;
                    // This is the cosine between the horizontal heading and the direction to b;
                    // above 0.9 means within about 26 degrees, checked 1.5 s after b becomes the
                    // target.
                    Assert.True((heading.x * toB.x + heading.z * toB.z) / toB.magnitude > 0.9f);
                }
            }
        }
        Assert.True(flyer.animation.IsPlaying("walk"));
        Assert.Equal(new[] { "a", "b", "c", "a" }, route.Take(4));
    }

    [Fact]
    public void While_the_scene_is_stopped_predators_neither_attack_nor_take_hits()
    {
        // This is set before the predators exist, so none of their frames sees a running scene;
        // five hits is at least the killing count for each type.
        gui_script.stopescene = true;
        var bullet = Scenes.Bullet(new Vector3(0, 0, 0));
        var predators = Scenes.Predators.Select(type => Scenes.Predator(type, player, new Vector3(0, 0, 20))).ToList();
        Engine.Run(1);
        foreach (var predator in predators)
            for (int hit = 0; hit < 5; hit++)
                Scenes.Hit(predator, bullet);
        Engine.Run(5);
        Assert.Equal(1000, gui_script.HEALTH);
        Assert.Empty(GUI.drawn);
        Assert.Equal(0, gui_script.currentscore);
        Assert.All(predators, p => Assert.True(p.gameObject));
    }

    /// <summary>
    /// All eight predator types, one theory case each.
    /// </summary>
    public static TheoryData<Type> Predators() => new TheoryData<Type>(Scenes.Predators);
}
