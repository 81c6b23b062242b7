/*
 * Shows the loaded catalog in a landscape layout: a featured app with title, description and icon,
 * plus a list of other apps built from a prefab. RequestAppData hides the views and asks
 * CrossAppManager for data. On success it fills the featured entry, rebuilds the list and fetches
 * each icon from the network or from Resources, depending on the manager's build type. Clicks go
 * through StartApp or StartStore, and onLog receives the request outcome and each click with its
 * package name. Start switches the manager to Local mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;
using CrossApp;



namespace CrossApp.UGUI
{
    public class UILandScapeController : MonoBehaviour
    {
        public System.Action<Log, string> onLog;
        public GameObject mainRoot;
        public Button mainBtn;
        public Image mainIcon;
        public Text mainTitle;
        public Text mainDesc;
        public GameObject normalRoot;
        public Transform listParent;
        public GameObject appDataPrefab;
        public GameObject noNetwork;

        void Start()
        {
            // For objects present at scene load, Start runs after every Awake, so this replaces a
            // build type set in Awake and affects requests made afterwards.
            CrossAppManager.instance.buildType = CrossAppManager.BuildType.Local;
        }

        

        public void RequestAppData()
        {
            // Everything stays hidden until the callback runs; the icon stays tinted black until
            // its texture arrives.
            mainRoot.SetActive(false);
            mainIcon.color = Color.black;
            normalRoot.SetActive(false);
            noNetwork.SetActive(false);

			CrossAppManager.instance.RequestAppData((bool success1) =>
                {
                    if (success1)
                    {
                        // Reads the singleton's data, so every controller works on the same
                        // AppData object.
                        AppData appData = CrossAppManager.instance.appData;

                        mainTitle.text = appData.mainData.title;
                        mainDesc.text = appData.mainData.desc;
                        // Cleared first so that repeated requests leave only one listener on the
                        // button.
                        mainBtn.onClick.RemoveAllListeners();
                        mainBtn.onClick.AddListener(() => { OnMainClick(appData.mainData.package); });
                        mainRoot.SetActive(true);
                        normalRoot.SetActive(true);

                        // The build type is read when the callback runs, not when the request
                        // started.
                        if (CrossAppManager.instance.buildType != CrossAppManager.BuildType.Local)
                        {
                            CrossAppManager.instance.RequestImage(appData.mainData.icon, (bool success2, Texture2D texture) =>
                                {
                                    // mainIcon != null also catches a destroyed Image, because
                                    // Unity's null comparison is true for destroyed objects.
                                    if (success2 && mainIcon != null)
                                    {
                                        Rect rect = new Rect(0, 0, texture.width, texture.height);
                                        Sprite sprite = Sprite.Create(texture, rect, new Vector2(0.5f, 0.5f));
                                        mainIcon.sprite = sprite;
                                        mainIcon.color = Color.white;
                                    }
                                });
                        }
                        else
                        {
                            CrossAppManager.instance.RequestLocalImage(appData.mainData.iconLocalFileName, (bool success2, Texture2D texture) =>
                                {
                                    if (success2 && mainIcon != null)
                                    {
                                        Rect rect = new Rect(0, 0, texture.width, texture.height);
                                        Sprite sprite = Sprite.Create(texture, rect, new Vector2(0.5f, 0.5f));
                                        mainIcon.sprite = sprite;
                                        mainIcon.color = Color.white;
                                    }
                                });
                        }

                        UINormalData[] dataArr = listParent.GetComponentsInChildren<UINormalData>(true);
                        // Destroy is deferred to frame end, but the old items, hidden ones
                        // included, are already scheduled before new ones are added.
                        for (int i = 0; i < dataArr.Length; i++) Destroy(dataArr[i].gameObject);

                        for (int i = 0; i < appData.normalDatas.Count; i++)
                        {
                            NormalData normalData = appData.normalDatas[i];
                            // Skips the entry for the running app itself, matched by its
                            // application identifier.
                            if (Application.identifier == normalData.package) continue;

                            GameObject listItem = Instantiate(appDataPrefab, listParent, false);
                            // Each item stays hidden until its icon loads, so an entry whose icon
                            // fails never appears.
                            listItem.SetActive(false);
                            UINormalData normalDataUi = listItem.GetComponent<UINormalData>();
                            normalDataUi.newUpdate.SetActive( normalData.newUpdate );
                            normalDataUi.installed.SetActive( normalData.installed );
                            normalDataUi.download.SetActive( !normalData.installed );
                            normalDataUi.title.text = normalData.title;

                            normalDataUi.clickBtn.onClick.RemoveAllListeners();
                            // normalData is declared inside the loop, so each listener keeps its
                            // own package.
                            normalDataUi.clickBtn.onClick.AddListener(() => { OnNormalClick(normalData.package); });

                            if (CrossAppManager.instance.buildType != CrossAppManager.BuildType.Local)
                            {
                                // The icon id is read here, with the current i, before the
                                // callback exists, so the loop variable is not captured.
                                CrossAppManager.instance.RequestImage(CrossAppManager.instance.appData.normalDatas[i].icon, (bool success2, Texture2D texture) =>
                                    {
                                        // listItem compares equal to null once destroyed, so an
                                        // icon that arrives after a newer request has rebuilt the
                                        // list is dropped.
                                        if (success2 && listItem != null)
                                        {
                                            listItem.SetActive(true);
                                            Rect rect = new Rect(0, 0, texture.width, texture.height);
                                            Sprite sprite = Sprite.Create(texture, rect, new Vector2(0.5f, 0.5f));
                                            normalDataUi.Icon.sprite = sprite;
                                        }
                                    });
                            }
                            else
                            {
                                CrossAppManager.instance.RequestLocalImage(CrossAppManager.instance.appData.normalDatas[i].iconLocalFileName, (bool success2, Texture2D texture) =>
                                    {
                                        if (success2 && listItem != null)
                                        {
                                            listItem.SetActive(true);
                                            Rect rect = new Rect(0, 0, texture.width, texture.height);
                                            Sprite sprite = Sprite.Create(texture, rect, new Vector2(0.5f, 0.5f));
                                            normalDataUi.Icon.sprite = sprite;
                                        }
                                    });
                            }
                        }



                        if (onLog != null) onLog(Log.Request, "success");
                    }
                    else
                    {
                        // A download or parse failure shows the no-network view; the other views
                        // stay hidden from the reset above.
                        noNetwork.SetActive(true);

                        if (onLog != null) onLog(Log.Request, "fail");
                    }
                });
        }

        void OnMainClick(string packageName)
        {
            // For the running app's own package, opens its store page instead of launching, and
            // logs nothing.
            if (Application.identifier == packageName)
            {
                CrossAppManager.instance.StartStore(packageName);
                return;
            }

            bool installed = false;
            // installed comes back false both when StartApp opened the store and when the launch
            // threw.
            CrossAppManager.instance.StartApp(packageName, out installed);

            if (onLog != null)
            {
                if (installed)
                {
                    onLog(Log.ClickMI, packageName);
                }
                else
                {
                    onLog(Log.ClickMG, packageName);
                }
            }
        }

        void OnNormalClick(string packageName)
        {
            bool installed = false;
            // No self-package check here, because RequestAppData never lists the running app.
            CrossAppManager.instance.StartApp(packageName, out installed);

            if (onLog != null)
            {
                if (installed)
                {
                    onLog(Log.ClickNI, packageName);
                }
                else
                {
                    onLog(Log.ClickNG, packageName);
                }
            }
        }
    }
}
