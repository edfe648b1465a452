// The engine's part of the start: the server stand-in listens, the first scene holds the object
// "GameManager" with LuaFramework.GameManager, the login and city scenes hold their controllers, and
// the engine runs frames. The login panel is a Lua script outside this repository: here the player's
// part of it is a name and password typed in and the start button pressed. The game's log (Debug)
// goes to the console.
using System;
using System.Threading;
using LuaFramework;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main(string[] args)
    {
        int iFrames = args.Length > 0 ? int.Parse(args[0]) : 300;
        using (var server = new GameServer.Server(AppConst.GateSocketPort, AppConst.SocketPort))
        {
            EngineLoop.RegisterScene("LoginScene", () => new GameObject("LoginScene").AddComponent<LoginScene>());
            EngineLoop.RegisterScene("MainCityScene", () => {
                NewMainCity city = new GameObject("MainCityScene").AddComponent<NewMainCity>();
                city.goMarketMark = new GameObject("MarketMark");
                city.goMarketMark.transform.SetParent(city.transform);
            });
            new GameObject("GameManager").AddComponent<GameManager>();
            for (int i = 0; i < iFrames; i++)
            {
                EngineLoop.Step();
                Thread.Sleep(2);
                if (i == 10) {
                    LoginScene login = GameObject.Find("LoginScene").GetComponent<LoginScene>();
                    login.SetLoginNamePw("player", "secret");
                    login.StartGame();
                }
            }
            AppDelegate app = AppFacade.Instance.GetManager<AppDelegate>("AppDelegate");
            Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
            if (app.clubClassMy != null)
                Console.WriteLine("Club " + app.clubClassMy.ClubID + " " + app.clubClassMy.ClubName + ": coin " + app.clubClassMy.Coin
                    + ", yuanbao " + app.clubClassMy.YuanBao + ", units " + app.dicMyBaseUnitList.Count);
        }
    }
}
