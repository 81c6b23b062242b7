/*
 * Loads a catalog of other apps (one featured entry plus a list), then serves their icons and
 * either launches each Android package or opens its store page. RequestAppData fills the shared
 * appData in one of three ways, chosen by buildType: by download, by a round trip through its own
 * JSON, or as already set. CheckAppData then records the catalog version in PlayerPrefs and
 * refreshes each entry's installed flag. RequestImage must follow a successful load, because it
 * compares appData.ver with a per-icon stored version to choose between a cached PNG and a new
 * download. StartApp uses the loaded list to send uninstalled apps to the store.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CrossApp
{
    /// <summary>
    /// Root of the catalog JSON; ver is compared with versions stored in PlayerPrefs to detect
    /// catalog and icon updates.
    /// </summary>
    [System.Serializable]
    public class AppData
    {
        public int ver;
        public MainData mainData;
        public List<NormalData> normalDatas;
    }

    [System.Serializable]
    public class MainData
    {
        public string package;
        public string title;
        public string desc;
        public string icon;
        public string iconLocalFileName;
        /// <summary>
        /// Private, so JsonUtility neither reads it from nor writes it to the JSON; it exists only
        /// at runtime.
        /// </summary>
        bool m_installed;

        public bool installed { get { return m_installed; } set { m_installed = value; } }
    }

    [System.Serializable]
    public class NormalData
    {
        public string package;
        public string title;
        public string icon;
        public string iconLocalFileName;
        public bool newUpdate;
        /// <summary>
        /// Private fields stay out of JsonUtility's data; installed is set after each load by
        /// CheckAppData or by the Local branch.
        /// </summary>
        bool m_installed;
        Texture2D m_texture;

        public bool installed { get { return m_installed; } set { m_installed = value; } }
        public Texture2D texture { get { return m_texture; } set { m_texture = value; } }
    }

    public class CrossAppManager : MonoBehaviour
    {
        public enum BuildType
        {
            Local,
            NetworkTest,
            NetworkLive,
        }
        /// <summary>
        /// Filled lazily by instance; being public, it can also be assigned directly.
        /// </summary>
        public static CrossAppManager s_instance = null;
        public static CrossAppManager instance
        {
            get
            {
                // On first use, finds a CrossAppManager in the loaded scenes and keeps it across
                // scene loads; later calls return the cached object.
                if (s_instance == null)
                {
                    s_instance = FindObjectOfType(typeof(CrossAppManager)) as CrossAppManager;
                    DontDestroyOnLoad(s_instance);
                }
                return s_instance;
            }
        }

        /// <summary>
        /// Download prefix; a file id appended to it forms the address for both the catalog and
        /// each icon.
        /// </summary>
        const string UrlPrefix = "https://drive.google.com/uc?export=download&id=";
        const string InfoFieldId = "YOUR_INFO_FILE_ID";
        /// <summary>
        /// PlayerPrefs key holding the last catalog version seen; VerstionIconPrefix plus a file id
        /// keys each icon's saved version.
        /// </summary>
        private const string VersionSaveKey = "appversion1234";
        private const string VerstionIconPrefix = "ca_icon_";

        public AppData appData;
        bool m_newVersion;
        /// <summary>
        /// Set once a catalog passes CheckAppData; from then on RequestAppData reports success
        /// without downloading again.
        /// </summary>
        bool m_recvSuccess;

        /// <summary>
        /// Defaults to the download path until changed through buildType.
        /// </summary>
        BuildType m_buildType = BuildType.NetworkLive;

        public BuildType buildType { get { return m_buildType; } set { m_buildType = value; } }

        /// <summary>
        /// Works asynchronously; callback gets true once appData is usable. In the Local case the
        /// coroutine reaches the callback before its first yield, so the callback fires inside this
        /// call.
        /// </summary>
        public void RequestAppData(System.Action<bool> result)
        {
            StartCoroutine(CoResultAppData(InfoFieldId, result));
        }

        IEnumerator CoResultAppData(string fileId, System.Action<bool> callback)
        {
            // A prior success short-circuits every build type, including one switched to
            // afterwards.
            if (m_recvSuccess)
            {
                if (callback != null) callback(true);
            }
            else if (m_buildType == BuildType.NetworkLive)
            {
                string infoUrl = UrlPrefix + fileId;
                WWW www = new WWW(infoUrl);
                yield return www;
                if (string.IsNullOrEmpty(www.error))
                {
                    string jsonStr = www.text;
                    // JsonUtility throws on malformed text; a bad download leaves no appData, which
                    // CheckAppData reports as a failure.
                    try { appData = JsonUtility.FromJson<AppData>(jsonStr); }
                    catch (System.Exception) { appData = null; }

                    CheckAppData(callback);
                }
                else
                {
                    if (callback != null) callback(false);
                }
            }
            else if (m_buildType == BuildType.NetworkTest)
            {
                // Serializes the current appData and parses it back, so this path needs appData
                // already set (by SetRawJson or the inspector). It then applies the same version
                // and installed checks as a download.
                string jsonStr = GetRawJson();
                appData = JsonUtility.FromJson<AppData>(jsonStr);
                CheckAppData(callback);
            }
            else
            {
                // Local uses appData as assigned and only refreshes installed flags; it skips
                // version bookkeeping and leaves m_recvSuccess unset, so each request repeats
                // this.
                for (int i = 0; i < appData.normalDatas.Count; i++)
                {
                    appData.normalDatas[i].installed = IsAppInstalled(appData.normalDatas[i].package);
                }
                if (callback != null) callback(true);
            }

            yield return null;
        }

        private void CheckAppData(System.Action<bool> callback)
        {
            if (appData == null)
            {
                if (callback != null) callback(false);
            }
            else
            {
                // Only a higher version is stored: with 3 stored, receiving 5 stores 5 and flags a
                // new version, while receiving 3 or 2 changes nothing.
                int currAppVer = PlayerPrefs.GetInt(VersionSaveKey, 0);
                if (appData.ver > currAppVer)
                {
                    m_newVersion = true;
                    PlayerPrefs.SetInt(VersionSaveKey, appData.ver);
                    PlayerPrefs.Save();
                }

                // Queries the Android package manager once per entry, so installed reflects the
                // device at load time.
                for (int i = 0; i < appData.normalDatas.Count; i++)
                {
                    appData.normalDatas[i].installed = IsAppInstalled(appData.normalDatas[i].package);
                }

                m_recvSuccess = true;
                if (callback != null) callback(true);
            }
        }

        /// <summary>
        /// Requires appData to be loaded, because CoRequestImage reads appData.ver.
        /// </summary>
        public void RequestImage(string fileId, System.Action<bool, Texture2D> callback)
        {
            StartCoroutine(CoRequestImage(fileId, callback));
        }

        /// <summary>
        /// Loads synchronously from a Resources/CrossApp folder and calls back before returning; a
        /// missing asset passes false with a null texture.
        /// </summary>
        public void RequestLocalImage(string fileName, System.Action<bool, Texture2D> callback)
        {
            Texture2D tex = Resources.Load("CrossApp/" + fileName) as Texture2D;
            if (callback != null)
            {
                if (tex != null)
                {
                    callback(true, tex);
                }
                else
                {
                    callback(false, tex);
                }
            }
        }

        IEnumerator CoRequestImage(string fileId, System.Action<bool, Texture2D> callback)
        {
            // Icons are versioned with the catalog. With appData.ver 5, a stored 4 (or the default
            // 0) forces a download, while a stored 5 reuses the PNG on disk if it exists.
            int oldVer = PlayerPrefs.GetInt(VerstionIconPrefix + fileId, 0);
            if (appData.ver > oldVer)
            {
                string imageUrl = UrlPrefix + fileId;
                WWW www = new WWW(imageUrl);
                yield return www;
                if (string.IsNullOrEmpty(www.error))
                {
                    // The file is written before the stored version is raised, so a crash in
                    // between forces a re-download instead of trusting a stale file. Each read of
                    // www.texture makes a new texture, so it is read once.
                    Texture2D texture = www.texture;
                    SaveImage(texture, fileId);

                    PlayerPrefs.SetInt(VerstionIconPrefix + fileId, appData.ver);
                    PlayerPrefs.Save();

                    if (callback != null) callback(true, texture);
                }
                else
                {
                    if (callback != null) callback(false, null);
                }
            }
            else if (IsExistImage(fileId))
            {
                Texture2D image = LoadImage(fileId);
                // A cached file that fails to decode reports false.
                if (callback != null) callback(image != null, image);
            }
            else
            {
                // The version is current but the file is gone, so the icon is downloaded again and
                // the version re-stored.
                string imageUrl = UrlPrefix + fileId;
                WWW www = new WWW(imageUrl);
                yield return www;
                if (string.IsNullOrEmpty(www.error))
                {
                    PlayerPrefs.SetInt(VerstionIconPrefix + fileId, appData.ver);
                    PlayerPrefs.Save();

                    Texture2D texture = www.texture;
                    SaveImage(texture, fileId);
                    if (callback != null) callback(true, texture);
                }
                else
                {
                    if (callback != null) callback(false, null);
                }
            }

            yield return null;
        }

        private bool IsExistImage(string fileId)
        {
            // Same path scheme as SaveImage and LoadImage: the persistent data folder, the file
            // id, then .png.
            string filePath = Application.persistentDataPath + "/" + fileId + ".png";
            if (System.IO.File.Exists(filePath)) return true;

            return false;
        }

        private void SaveImage(Texture2D texture, string fileName)
        {
            string filePath = Application.persistentDataPath + "/" + fileName + ".png";
            byte[] bytes = texture.EncodeToPNG();
            System.IO.File.WriteAllBytes(filePath, bytes);
        }

        private Texture2D LoadImage(string fileName)
        {
            string filePath = Application.persistentDataPath + "/" + fileName + ".png";
            byte[] fileData = System.IO.File.ReadAllBytes(filePath);
            if (fileData.Length > 0)
            {
                // The 0x0 size is only a start value: LoadImage resizes the texture to the decoded
                // image and returns false on data it cannot decode.
                Texture2D tex = new Texture2D(0, 0);
                if (tex.LoadImage(fileData)) return tex;
            }
            return null;
        }

        #region Local

        /// <summary>
        /// The Local and NetworkTest paths read whatever appData holds, so this can seed them
        /// without a download.
        /// </summary>
        public void SetRawJson(string rawJson)
        {
            appData = JsonUtility.FromJson<AppData>(rawJson);
        }

        public string GetRawJson()
        {
            return JsonUtility.ToJson(appData);
        }

        #endregion


        /// <summary>
        /// 실행가능한 앱인지 체크
        /// </summary>
        public bool IsAppInstalled(string packageName)
        {
            // Reaches the current activity's PackageManager through JNI; a non-null launch intent
            // means the package is installed and has a launchable activity. Exceptions are logged
            // and count as not installed.
            AndroidJavaClass up =
                new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
            AndroidJavaObject launchIntent = null;
            bool isInstalled = false;
            try
            {
                launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", packageName);
                if (launchIntent != null)
                {
                    isInstalled = true;
                }
            }
            catch (System.Exception e)
            {
                print("exception" + e.Message);
            }
            return isInstalled;
        }


        
        /// <summary>
        /// 앱실행
        /// </summary>
        public void StartApp(string packageName, out bool installed)
        {
            // installed stays false when the store is opened or the launch throws; it becomes true
            // only after startActivity returns.
            installed = false;
            NormalData data = GetAppData(packageName);
            // Only listed entries known to be uninstalled go to the store. A package not in
            // normalDatas, such as the main entry, skips this check and is launched directly.
            if (data != null && !data.installed)
            {
                StartStore(packageName);
                return;
            }

            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
            try
            {
                AndroidJavaObject launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", packageName);
                ca.Call("startActivity", launchIntent);
                installed = true;
            }
            catch (System.Exception e)
            {
                print("exception" + e.Message);
            }
        }

        /// <summary>
        /// 마켓에 등록된 앱으로 이동
        /// </summary>
        public void StartStore(string packageName)
        {
            // Opens the Android market URI for the package.
            Application.OpenURL("market://details?id=" + packageName);
        }

        private NormalData GetAppData(string package)
        {
            // Returns null when no catalog or list is loaded; if package names repeat, Find
            // returns the first match.
            if (appData == null || appData.normalDatas == null) return null;

            return appData.normalDatas.Find( x => x.package == package );
        }
    }
}
