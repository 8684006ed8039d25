// One short scripted session through the stand-in's frame loop: buttons pressed by name and contacts
// delivered with SendMessage as Unity's physics would, with a line after each step of what a player sees.
using System;
using UnityEngine;
using UnityEngine.UI;

Scenes.Launch();
// This is one second at the fixed 1/60 s step, enough for the title's colour and fade to move.
Scenes.Frames(60);
Say("a second on the title", $"title {Sprite("Title").color}, press start alpha {Sprite("PressStart").color.a:F3}");

Scenes.Press("Jump");
// The Jump press asked for Level_Select, which loaded at the end of that frame. This frame runs
// the buttons' Start.
Scenes.Frames(1);
Say("Jump", $"buttons '{Label(1)}', '{Label(2)}'");
Scenes.PointerEnter(1);
Say("point at level 1", $"label '{Label(1)}' (no rank yet)");
Scenes.PointerExit(1);
// The load asked for by the click happens at the end of the first of the next two frames, and the
// second frame runs the level's Start and first Update.
Scenes.Click(1);
Scenes.Frames(2);

var player = GameObject.Find("Player");
var body = player.GetComponent<Rigidbody2D>();
var variables = GameObject.FindGameObjectWithTag("GameController").GetComponent<global_variables>();
Say("click level 1", $"player at {player.transform.position}, timer {variables.timerText.text}");

player.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Ground")));
Input.Set("Horizontal", 1);
Scenes.Frames(20);
Say("land and run right", $"player at {player.transform.position}, speed {body.velocity.x:F2}, camera at {Camera().transform.position}");

Scenes.Press("Jump");
Scenes.Frames(14);
Say("jump", $"player at {player.transform.position}, camera at {Camera().transform.position}");
// With no gravity the fall is set by hand. The press frame and 14 more at 15 units a second rise
// 3.75, and 15 frames at -15 come down the same 3.75.
body.velocity = new Vector2(body.velocity.x, -15);
Scenes.Frames(15);
body.velocity = new Vector2(body.velocity.x, 0);
player.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Ground")));
Say("come down on the ground", $"player at {player.transform.position}");

// WalkTo relies on Horizontal still being held from the running step above.
WalkTo(GameObject.Find("NeonSource"));
player.SendMessage("OnTriggerEnter2D", GameObject.Find("NeonSource").GetComponent<Collider2D>());
Scenes.Frames(70);
Say("touch the neon source", $"neon bar {GameObject.Find("UI").GetComponent<Slider>().value:F3}, player {Sprite("Player").color}, bar {GameObject.Find("UI").GetComponent<Image>().color}");

Input.Set("Friction_Change", 1);
Scenes.Frames(30);
Say("float", $"floating {variables.playerFloat}, material {player.GetComponent<Collider2D>().sharedMaterial.name}, neon {variables.neonLevel:F3}");
Input.Set("Friction_Change", 0);
Scenes.Frames(1);
Say("let go", $"floating {variables.playerFloat}, material {player.GetComponent<Collider2D>().sharedMaterial.name}");

var end = GameObject.Find("End");
WalkTo(end);
end.SendMessage("OnCollisionEnter2D", new Collision2D(player));
Scenes.Frames(2);
// Find skips inactive objects, so "HUD shown" prints False once the end has deactivated the UI.
Say("reach the end", $"lightning {Sprite("Lightning").color}, HUD shown {GameObject.Find("UI") != null}, time {Text("PlayerTime")}, par {Text("ParTime")}, rank {Text("RankText")}");

Input.Set("Horizontal", 0);
// From the end screen, Jump goes to Level_Select. The extra frame starts its buttons so that the
// stored rank can show.
Scenes.Press("Jump");
Scenes.Frames(1);
Scenes.PointerEnter(1);
Say("Jump, point at level 1", $"label '{Label(1)}'");
Scenes.PointerExit(1);

// Cancel on Level_Select returns to the title. The second Cancel, on the title, only sets hasQuit,
// so the scene name stays Title_Screen.
Scenes.Press("Cancel");
Say("Cancel", "back on the title");
Scenes.Press("Cancel");
Console.WriteLine($"Cancel: quit {Application.hasQuit}");

// This loops for as long as the player is left of the target, so it never returns if the player
// stops short.
void WalkTo(GameObject target) {
  while (player.transform.position.x < target.transform.position.x) {
    Scenes.Frames(1);
  }
}

// Each printed line is prefixed with the scene loaded at that moment.
void Say(string step, string seen) => Console.WriteLine($"[{Application.loadedLevelName}] {step}: {seen}");

SpriteRenderer Sprite(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>();
string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
string Label(int level) => Text("ButtonText" + level);
Camera Camera() => GameObject.Find("Main Camera").GetComponent<Camera>();
