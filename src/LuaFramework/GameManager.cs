using UnityEngine;
using UnityEngine.SceneManagement;

namespace LuaFramework {
    // The class the engine starts in the first scene (on the object "GameManager"): it creates the
    // game's managers through AppFacade, loads the resources, data and Lua, then opens the login scene.
    public class GameManager : Manager {
        void Awake() {
            DontDestroyOnLoad(gameObject);
            // The sound plug-in's object: it reads the music and effect switches when it wakes.
            gameObject.AddComponent<AudioController>();
            facade.AddManager("SoundManager", SoundManager.GetInstance());
            facade.AddManager<AppDelegate>("AppDelegate");
            facade.AddManager<NetworkManager>("NetworkManager");
            facade.AddManager<ResourceManager>("ResourceManager");
            facade.AddManager<LuaManager>("LuaManager");
            facade.AddManager<ThreadManager>("ThreadManager");
            facade.AddManager<LanguageManager>("LanguageManager");
            facade.AddManager<AnySDKManager>("AnySDKManager");
            ResManager.Initialize("datamodels.unity3d", OnResourceInited);
        }

        void OnResourceInited() {
            ResManager.PreLoadAllAsset();
            LanguageManager.LoadLanguage();
            Debug.Log("GameManager: managers, data and Lua ready");
            SceneManager.LoadScene("LoginScene");
        }
    }
}
