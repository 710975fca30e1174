// The start of the game as the engine would run it: the first scene, MenuScene, is loaded and
// holds an object with SwitchScene; a few seconds of frames run while the engine prints its log
// (objects instantiated, sounds played, levels loaded).
using UnityEngine;
using UnityStandIn;

Host.Reset();
Application.LoadLevel("MenuScene");
Host.RunFrames(1);
new GameObject("SceneSwitcher").AddComponent<SwitchScene>();
Host.RunFor(3f);
