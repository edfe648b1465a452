// The engine's part of the start: the first scene holds the object "GameManager" with
// LuaFramework.GameManager; the engine then runs frames. The game's log (Debug) goes to the console.
using LuaFramework;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        int iFrames = args.Length > 0 ? int.Parse(args[0]) : 300;
        new GameObject("GameManager").AddComponent<GameManager>();
        EngineLoop.Run(iFrames);
    }
}
