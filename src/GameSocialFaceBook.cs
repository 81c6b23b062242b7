/*
 * Connects a social-platform base class to the Facebook SDK: it initializes the SDK, logs in with
 * read permissions, fetches the "/me" profile and then the profile picture, and reports outcomes
 * through callbacks held in the base class. A login runs as a chain: loginCallback → getUser →
 * apiMeCallback → getPofilePhoto → apiMePictureCallback, and each step fires only after the
 * previous response arrives. handleResult classifies every raw SDK response into success or
 * failure before any parsing happens. m_isLogining is the only state kept here, and callers can
 * poll it through isLogining.
 */
using NLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

using Facebook.Unity;
using Facebook.MiniJSON;
using Console = NLib.Console;

public class GameSocialFaceBook : SocialFaceBook
{
    private bool m_isLogining;

    public GameSocialFaceBook() {

    }

    public override bool isLoggedIn {
        get { return FB.IsLoggedIn; }
    }

    public override bool isInitialized {
        get { return FB.IsInitialized; }
    }

    public bool isLogining {
        get { return m_isLogining; }
    }

    protected override void initPlatform() {
        // When the SDK finishes initializing and a session already exists, the app is activated
        // and the user is fetched at once; that fetch's result is ignored here.
        m_initCallback = (bool init, bool loggedIn) => {
            if (init && loggedIn) {
                FB.ActivateApp();

                getUser((bool success) => {
                });
            }
        };

        // initCompleteCallback and hideUnityCallback come from the base class, which is expected
        // to invoke m_initCallback.
        FB.Init(initCompleteCallback, hideUnityCallback);
    }

    void callFbAPI(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback) {
        Console.trace("FB.API {0}", query);
        FB.API(query, method, callback);
    }

    protected override void getUser(System.Action<bool> callback) {
        Console.trace("getUser");

        // The base call runs before the "/me" request is issued, so anything it prepares is in
        // place before apiMeCallback can fire.
        base.getUser(callback);
        callFbAPI("/me", HttpMethod.GET, apiMeCallback);
    }

    public void loadUsers(System.Action callback) {
        // When the SDK is not initialized or no session exists, nothing is requested and the
        // callback is never invoked.
        if (isInitialized && isLoggedIn) {
            getUser((bool success) => {
                if (callback != null) {
                    callback();
                }
            });
        }
    }

    protected override void getPofilePhoto(Action<Texture2D> callback) {
        base.getPofilePhoto(callback);

        // The response is handled in apiMePictureCallback, which always invokes
        // m_profilePhotoCallback exactly once.
        callFbAPI("/me/picture?type=normal", HttpMethod.GET, apiMePictureCallback);
    }

    public override void getFriends(int limitCount, Action<bool> callback) {
    }

    public override void getInvitableFriends(Action<bool> callback) {
    }

    void apiMePictureCallback(IGraphResult result) {
        // Success needs both an empty error and a non-null texture; an error-free response without
        // a texture still yields null.
        if (string.IsNullOrEmpty(result.Error) && result.Texture != null) {
            m_profilePhotoCallback.Invoke(result.Texture);
        }
        else {
            // A failed picture still ends the user fetch, with no photo.
            m_profilePhotoCallback.Invoke(null);
        }

        // The null callback means handleResult is only used for logging here.
        handleResult("apiMePictureCallback", result, null);
    }

    public override void login(System.Action<bool, string> callback) {
        base.login(callback);
        m_isLogining = true;
        FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email" }, loginCallback);
    }

    public void logOut() {
        FB.LogOut();
    }

    protected void loginCallback(IResult result) {
        // Set from login until the handleResult callback finishes.
        m_isLogining = true;

        // m_isLogining is cleared at the end of this lambda, on both branches, after getUser has
        // been started on success.
        handleResult("loginCallback", result, (bool success, IResult _result) => {
            if (success) {
                FB.ActivateApp();

                getUser((bool userSuccess) => {
                    // The login reports success once the profile is fetched, and failure when that
                    // fetch fails.
                    if (m_loginCallback != null) {
                        m_loginCallback(userSuccess, null);
                    }
                });
            }
            else {
                outputIResultError(_result);

                if (m_loginCallback != null) {
                    // A cancelled or empty response has no Error text, so the login callback can
                    // receive false with a null or empty message.
                    m_loginCallback(success, _result.Error);
                }
            }

            m_isLogining = false;
        });
    }

    void apiMeCallback(IResult result) {
        Console.trace("apiMeCallback");

        handleResult("apiMeCallback", result, (bool success, IResult _result) => {
            Console.trace("getUser success {0}", success);

            if (success) {
                string id = string.Empty;
                string userName = string.Empty;

                // Missing keys leave empty strings; for example, a body {"id":"42"} yields id "42"
                // and userName "".
                var dicResult = (System.Collections.IDictionary)Json.Deserialize(result.RawResult);

                if (dicResult.Contains("id")) {
                    id = (string)dicResult["id"];
                }

                if (dicResult.Contains("name")) {
                    userName = (string)dicResult["name"];
                }

                // The user is stored before the photo request, so the user exists even if the
                // photo never loads.
                var user = new SocialUser(type, id, userName, string.Empty, false);
                setUser(user);

                // m_meCallback(true) fires only after the photo callback, and it fires even when
                // the photo is null.
                getPofilePhoto((Texture2D _profilePhoto) => {
                    user.profilePhotoTexture2D = _profilePhoto;

                    if (m_meCallback != null) {
                        m_meCallback(true);
                    }
                });
            }
            else {
                outputIResultError(_result);

                if (m_meCallback != null) {
                    m_meCallback(false);
                }
            }
        });
    }

    /// <summary>
    /// Checks run in a fixed order: null, then error, then cancelled, then non-empty body,
    /// otherwise empty. Only the non-empty-body case counts as success. For example, a result that
    /// has both Error "x" and a RawResult is a failure, because the error is checked first. The
    /// callback receives the original result object unchanged.
    /// </summary>
    void handleResult(string callFunction, IResult result, System.Action<bool, IResult> callback) {
        Console.trace("handleResult call {0}", callFunction);

        string message = string.Empty;
        string status = string.Empty;
        bool bSucccess = false;

        if (result == null) {
            message = "Null Response\n";
        }
        else if (!string.IsNullOrEmpty(result.Error)) {
            status = "Error - Check log for details";
            message = "Error Response:\n" + result.Error;
        }
        else if (result.Cancelled) {
            status = "Cancelled - Check log for details";
            message = "Cancelled Response:\n" + result.RawResult;
        }
        else if (!string.IsNullOrEmpty(result.RawResult)) {
            status = "Success - Check log for details";
            message = "Success Response:\n" + result.RawResult;

            bSucccess = true;
        }
        else {
            message = "Empty Response\n";
        }

        Console.trace("handleResult(), Status : {0}, LastRespose : {1}, success : {2}", status, message, bSucccess);

        if (callback != null) {
            callback(bSucccess, result);
        }
    }

    void apiFriendsCallback(IResult result) {
        handleResult("apiFriendsCallback", result, (bool success, IResult _result) => {
            if (success) {
                List<string> friendNames = new List<string>();
                List<SocialUser> users = new List<SocialUser>();

                // Each entry of "data" is a dictionary; the avatar URL is read from the nested
                // picture.data.url path.
                IList datas = (IList)result.ResultDictionary["data"];
                Console.trace("FaceBook Friend Count {0}", datas.Count);

                for (int i = 0; i < datas.Count; i++) {
                    var user = (IDictionary)datas[i];

                    string userKey = string.Empty;
                    string userName = string.Empty;
                    string userAvatarImageURL = string.Empty;

                    if (user.Contains("id")) {
                        userKey = (string)user["id"];
                    }

                    if (user.Contains("name")) {
                        userName = (string)user["name"];
                    }

                    if (user.Contains("picture")) {
                        var picture = (IDictionary)user["picture"];
                        var data = (IDictionary)picture["data"];

                        userAvatarImageURL = (string)data["url"];
                    }

                    // Names are collected in a parallel list, so index i in friendNames matches
                    // users[i].
                    users.Add(new SocialUser(this.type, userKey, userName, userAvatarImageURL, false));
                    friendNames.Add(userName);
                }

                setFriends(users, friendNames);
            }
            else {
                outputIResultError(_result);
            }

            // The friends callback fires on both success and failure, with the handleResult
            // verdict.
            if (m_friendsCallback != null) {
                m_friendsCallback(success);
            }
        });
    }

    void outputIResultError(IResult result) {
        // Only results carrying an Error string are logged, so cancelled or empty responses print
        // nothing.
        if (string.IsNullOrEmpty(result.Error)) {
            return;
        }

        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("[Error] {0}", result.Error);

        // Any nested "error" object from the Graph response is appended key by key after the
        // top-level message.
        if (result.ResultDictionary.ContainsKey("error")) {
            var dic = (IDictionary<string, object>)result.ResultDictionary["error"];

            foreach (var kvp in dic) {
                sb.AppendFormat("[{0}] {1}", kvp.Key, kvp.Value);
            }
        }
        Console.error(sb.ToString());
    }

    void OnApplicationPause(bool pause) {
        // Check the pauseStatus to see if we are in the foreground
        // or background
        if (pause == false) {
            // app resume
            if (FB.IsInitialized) {
                FB.ActivateApp();
            }
            else {
                // If the SDK never finished initializing, the full init runs again, including the
                // auto-fetch of the user.
                initPlatform();
            }
        }
    }
}
