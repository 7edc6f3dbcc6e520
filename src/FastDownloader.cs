/*
 * Checks whether the game's Android expansion file for the installed version is on the device, and
 * either starts the game or downloads that file first. Awake, and reload when called again later,
 * run the downloadfile coroutine. It builds the file name, folder and download address from the
 * package's version code and bundle identifier. When offline, only a file already on disk lets the
 * game continue. When online, the folder is rebuilt, the file is streamed with the slider
 * following progress, and it is written to disk before playbtnactn loads the "Intro" scene. On a
 * download error the folder is removed and Playbtn is shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using System.IO;


public class FastDownloader : MonoBehaviour
{
    #region public vars

    [Header("Informations")]
    string downloadUrl;

    [Header("Display")]
    public Slider progressBar;
    public Text Progress;
    WWW assetpacker;

    [Header("Finish")]
    public GameObject Playbtn;



    /// <summary>
    /// Both are set again on every downloadfile run. For version code 12 and bundle "com.a.b",
    /// newFileName is "main.12.com.a.b.obb" and path is the external storage path followed by
    /// "/Android/obb/com.a.b".
    /// </summary>
    string newFileName, path;
    /// <summary>
    /// The request in flight. It is disposed once its error or bytes have been read.
    /// </summary>
    WWW assetpack;

    private float progress;
    private string bytes;
    /// <summary>
    /// finished is set only after the downloaded bytes are written to disk.
    /// </summary>
    private bool downloading, finished;

    #endregion

    #region unity methods

    private void Awake()
    {
        // Lets the download coroutine keep advancing while the app does not have focus.
        Application.runInBackground = true;
        // The coroutine runs up to its first yield inside this call. The offline branches and the
        // file-already-present branch therefore finish before the slider range and Playbtn lines
        // below run.
        StartCoroutine("downloadfile");
        progressBar.maxValue = 100;
        progressBar.minValue = 0;
        Playbtn.SetActive(false);
    }

    /// <summary>
    /// Reruns the whole check-and-download sequence. Playbtn is left as it is.
    /// </summary>
    public void reload()
    {
        
        StartCoroutine("downloadfile");
        progressBar.maxValue = 100;
        progressBar.minValue = 0;

    }
    #endregion

    #region Corotuines & methods

    IEnumerator downloadfile()
    {

        AndroidJavaClass EnvironmentClass = new AndroidJavaClass("android.os.Environment");
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
            // Flags 0 request the plain package info. Only its versionCode is read, for both the
            // file name and the URL.
            AndroidJavaObject packageInfo = currentActivity.Call<AndroidJavaObject>("getPackageManager").Call<AndroidJavaObject>("getPackageInfo", Application.bundleIdentifier, 0);

            newFileName = "main." + packageInfo.Get<int>("versionCode").ToString() + "." + Application.bundleIdentifier + ".obb";
            path = EnvironmentClass.CallStatic<AndroidJavaObject>("getExternalStorageDirectory").Call<string>("getPath") + "/Android/obb/" + Application.bundleIdentifier;
            downloadUrl = "https://downloads.example/cricket/obbs/rcwc_v" + packageInfo.Get<int>("versionCode").ToString() + ".main.obb";
        }




        DirectoryInfo df = new DirectoryInfo(path);


        // Offline: the game can continue only when the expected file is already in the folder.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (df.Exists)
            {
                FileInfo[] filesname = df.GetFiles();
                // Logs the first file's name, or nothing when the folder is empty.
                Debug.Log("#####################################################################################" + (filesname.Length > 0 ? filesname[0].ToString() : ""));
                if (filesname != null)
                {

                    // The exact file for this version code must exist. Any other file in the
                    // folder does not count.
                    if (File.Exists(path + "/" + newFileName))
                    {
                        Debug.Log("#####################################################################################Directory exists &obb too");
                        Progress.text = "Loading...Don't Minimise";
                        FastDownloader.RunDummyActivity();
                        SceneManager.LoadScene(1);
                    }
                    else
                    {
                        // A folder without the expected file, such as one holding another
                        // version's file, is deleted recursively. A later online run then starts
                        // from an empty folder.
                        Directory.Delete(path, true);
                        Progress.text = "First Time: Please connect to internet and restart the game";
                    }
                }
                else
                {
                    Directory.Delete(path, true);
                    Progress.text = "First Time: Please connect to internet and restart the game";
                }
            }
            else
            {
                Progress.text = "First Time: Please connect to internet and restart the game";
            }

        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Debug.Log("#####################################################################################" + path);

            if (df.Exists)
            {

                if (File.Exists(path + "/" + newFileName))
                {
                    Debug.Log("#####################################################################################Directory exists &obb too");
                    Progress.text = "Loading...Don't Minimise";
                    FastDownloader.RunDummyActivity();
                    SceneManager.LoadScene(1);
                }
                else
                {
                    // Deleting and recreating the folder clears stale files before the new one is
                    // written.
                    Directory.Delete(path, true);

                    Debug.Log("#####################################################################################creating directory");
                    Directory.CreateDirectory(path);

                    assetpack = new WWW(downloadUrl);
                    Debug.Log("#####################################################################################download  started");
                    Progress.text = "Loading...Don't Minimise";
                    // Polled once per frame. Progress runs from 0 to 1 and is scaled to the
                    // slider's 0–100 range, so 0.42 shows as 42.
                    while (!assetpack.isDone)
                    {

                        progressBar.value = assetpack.progress * 100;

                        yield return null;
                    }

                    // A non-empty error string marks failure. The partly made folder is deleted so
                    // the next run starts from an empty folder.
                    if (!string.IsNullOrEmpty(assetpack.error))
                    {
                        Debug.Log("#####################################################################################download  failed");
                        Directory.Delete(path, true);
                        Progress.text = "Re-Load Game";
                        Playbtn.SetActive(true);
                    }
                    else
                    {
                        Debug.Log("#####################################################################################download  completed");

                        // The whole file is held in memory and written with a single call.
                        byte[] assetbytes = assetpack.bytes;
                        File.WriteAllBytes(path + "/" + newFileName, assetbytes);
                        Progress.text = "Loading...Don't Minimise";
                        finished = true;
                        playbtnactn();
                    }
                    // Runs on both success and failure, so the request is always released.
                    assetpack.Dispose();
                }
            }
            else
            {
                // First run with no folder at all. The steps match the branch above, but the
                // message reads "Loading...".
                Debug.Log("#####################################################################################creating directory");
                Directory.CreateDirectory(path);

                assetpack = new WWW(downloadUrl);
                Debug.Log("#####################################################################################download  started");
                Progress.text = "Loading...";
                while (!assetpack.isDone)
                {

                    progressBar.value = assetpack.progress * 100;

                    yield return null;
                }

                if (!string.IsNullOrEmpty(assetpack.error))
                {
                    Debug.Log("#####################################################################################download  failed");
                    Directory.Delete(path, true);
                    Progress.text = "Re-Load Game";
                    Playbtn.SetActive(true);
                }
                else
                {
                    Debug.Log("#####################################################################################download  completed");

                    byte[] assetbytes = assetpack.bytes;
                    File.WriteAllBytes(path + "/" + newFileName, assetbytes);
                    Progress.text = "Loading...Don't Minimise";
                    finished = true;
                    playbtnactn();
                }
                assetpack.Dispose();
            }
        }
    }
    /// <summary>
    /// Gets Unity's current Android activity and passes it to the static Launch method of a Java
    /// class. It is called just before each scene load in this file.
    /// </summary>
    public static void RunDummyActivity()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jcDummyActivity = new AndroidJavaClass("com.brinenix.rcc.dummyactivity.DummyActivity");
            jcDummyActivity.CallStatic("Launch", currentActivity);
        }
    }


    /// <summary>
    /// Shows "Lets Play", launches the Java activity, then starts the delayed scene load.
    /// </summary>
    public void playbtnactn()
    {
        Progress.text = "Lets Play";
        RunDummyActivity();
        StartCoroutine("loadnxtscne");

    }

    /// <summary>
    /// WaitForSeconds follows Time.timeScale. This path loads "Intro" by name, while the
    /// file-already-present paths load build index 1.
    /// </summary>
    IEnumerator loadnxtscne()
    {
        Debug.Log("#####################################################################################loadnxtscne ");
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("Intro");
        Debug.Log("#####################################################################################loadingscene... ");


    }
    private void OnDisable()
    {
    }

    #endregion

}
