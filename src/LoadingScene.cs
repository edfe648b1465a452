/*
 * Acts as a persistent loader. LoadScene stores the target name and auto-end flag in statics and
 * opens "LoadingScene". The instance there survives the switch, unloads unused assets, forces
 * garbage collection, loads the target scene asynchronously and destroys itself when done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class LoadingScene : Base {
    private AsyncOperation async;
    static string strNextSceneName = null;

    static bool blnLoadingAutoEnd;

    void Awake() {
        DontDestroyOnLoad(this);

        // Only the local array entries are cleared here; the found materials and textures
        // themselves are not destroyed.
        Object[] objs = Resources.FindObjectsOfTypeAll(typeof(Material));
        for (int i = 0; i < objs.Length; i++) {
            objs[i] = null;
        }

        Object[] objs2 = Resources.FindObjectsOfTypeAll(typeof(Texture));
        for (int i = 0; i < objs2.Length; i++) {
            objs2[i] = null;
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        System.GC.Collect();

        // The string overload passes the static name set by LoadScene, so LoadScene must run
        // before this scene opens.
        StartCoroutine("AsyncLoadScene", strNextSceneName);
    }

    public static void LoadScene(string _nextSceneName, bool bAutoEnd) {
        strNextSceneName = _nextSceneName;
        blnLoadingAutoEnd = bAutoEnd;
        SceneManager.LoadScene("LoadingScene");
    }

    IEnumerator AsyncLoadScene(string sceneName) {
        async = SceneManager.LoadSceneAsync(sceneName);
        yield return async;
        // With auto-end, AppDelegate is told the load finished; otherwise ending is left to other
        // code.
        if (blnLoadingAutoEnd)
            AppDelegate.LoadSceneEnd();
        GameUtils.doDebug("LoadingScene_AsyncLoadScene", 0);
        Destroy(this.gameObject);
    }
    void OnDestroy() {
        async = null;
        GameUtils.doDebug("LoadingScene_OnDestroy", 0);
    }
}
