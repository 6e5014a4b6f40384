// The host's part of the boot scene: the object "Controller" with its AudioSource and the Controller
// script, stepped frame by frame through the Unity stand-in until MainMenu has loaded.
using System;
using UnityEngine;

GameObject boot = new GameObject("Controller");
boot.AddComponent<AudioSource>();
boot.AddComponent<Controller>();

while (Application.loadedLevelName != "MainMenu") Engine.Step(0.02f);

Console.WriteLine("MainMenu loaded after " + Time.time.ToString("F1") + " s of frames");
Console.WriteLine("level " + Controller.level + ", record " + Controller.record + ", total money " + Controller.totalMoney
	+ ", music " + Controller.music + ", Rate " + Controller.Rate);
