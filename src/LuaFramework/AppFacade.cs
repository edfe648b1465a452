/*
 * Maps names to manager objects in one lazily created registry. AddManager<T> attaches component
 * managers to a single scene object, found or created on first use, and GetManager finds them by
 * the same name and type.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework {
    // Registry of the game's managers by name; the MonoBehaviour managers live on the GameManager object.
    public class AppFacade {
        private static AppFacade _instance;
        private readonly Dictionary<string, object> m_Managers = new Dictionary<string, object>();
        private GameObject m_GameManager;

        public static AppFacade Instance {
            get { if (_instance == null) _instance = new AppFacade(); return _instance; }
        }

        /// <summary>
        /// An existing object named GameManager is reused before a new one is created, so the
        /// managers join the object the scene already has.
        /// </summary>
        private GameObject AppGameManager {
            get {
                if (m_GameManager == null) m_GameManager = GameObject.Find("GameManager");
                if (m_GameManager == null) m_GameManager = new GameObject("GameManager");
                return m_GameManager;
            }
        }

        public void AddManager(string typeName, object obj) {
            m_Managers[typeName] = obj;
        }

        public T AddManager<T>(string typeName) where T : Component {
            T manager = GetManager<T>(typeName);
            if (manager != null) return manager;
            manager = AppGameManager.AddComponent<T>();
            m_Managers[typeName] = manager;
            return manager;
        }

        public T GetManager<T>(string typeName) where T : class {
            object manager;
            if (!m_Managers.TryGetValue(typeName, out manager)) return null;
            // A manager whose GameObject was destroyed is dropped.
            if (manager is Object && (Object)manager == null) {
                m_Managers.Remove(typeName);
                return null;
            }
            return manager as T;
        }
    }
}
