/*
 * A Unity component that is reached through a lazily created singleton, starts the server
 * connection and runs queued incoming messages on the main thread. Awake copies the game id into
 * RenbeDorContext. Init loads stored login data and reads the server address from settings. Start
 * records device and screen data and passes serverIP and serverPort to ConnectionManager. Init
 * must run before Start for those two fields to hold values; otherwise Start passes null and 0.
 */
using UnityEngine;
using RenbeDor;

public class RenbeDorMain : MonoBehaviour
{  
	private static RenbeDorMain _instance;
    public static float ratio = 0;
    private string serverIP;
    private int serverPort;

    public static RenbeDorMain Instance
    {
        get
        {
            if (_instance == null)
            {
                // A RenbeDorMain already in the scene is used as found, and only a newly created
                // one is marked to survive scene loads.
                _instance = (RenbeDorMain)FindObjectOfType(typeof(RenbeDorMain));
                if (_instance == null)
                {
                    GameObject singletonObject = new GameObject("[RenbeDorMain]");
                    _instance = singletonObject.AddComponent<RenbeDorMain>();
                    DontDestroyOnLoad(singletonObject);      
                }
            }
            return _instance;
        }
    }

    void Awake()
    {
        RenbeDorContext.appId = RenbeDorSettings.GameId;
    }

    void OnInitComplete()
    {
    }

    void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game showing? ");
    }

    // Use this for initialization
    void Start()
    {        
        // This is the screen aspect scaled against 640x960: a 640x960 screen gives 1.0, and
        // 1280x720 gives 1228800 / 460800 ≈ 2.67.
        ratio = (float)(Screen.width * 960) / (Screen.height * 640);
        RenbeDorContext.imei = SystemInfo.deviceUniqueIdentifier;
        RenbeDorContext.deviceInfo = string.Format(
            "deviceModel:{0}, deviceName:{1}, deviceType:{2}, operatingSystem:{3}, systemMemorySize:{4}",
            SystemInfo.deviceModel,
            SystemInfo.deviceName,
            SystemInfo.deviceType,
            SystemInfo.operatingSystem,
            SystemInfo.systemMemorySize
        );

        RenbeDorContext.screenWidth = Screen.width;
        RenbeDorContext.screenHeight = Screen.height;  
        ConnectionManager.Instance.Start(serverIP, serverPort);    
    }

    public void Init() {
        RenbeDorContext.username = DataManager.Instance.GetString("username");
        RenbeDorContext.password = DataManager.Instance.GetString("password");
        RenbeDorContext.type = DataManager.Instance.GetInt("usertype");
        RenbeDorContext.fullname = DataManager.Instance.GetString("fullname");
        RenbeDorContext.country = DataManager.Instance.GetString("country");            

        serverIP = RenbeDorSettings.ServerIP;
        serverPort = RenbeDorSettings.ServerPort;
        Debug.Log("serverIP" + serverIP);

        // This only logs; Init goes on, and Start still passes whatever values were read.
        if (serverIP == string.Empty || serverPort == 0)
        {
            Debug.LogError("Open RenbeDor/RenbeDor Settings to fill ServerIP and ServerPort first!");
        }
    }    

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && RenbeDorContext.showNewGameOnQuit == 1)
        {
            ShowFullAds(RenbeDorContext.url_quit_game_image, RenbeDorContext.url_quit_game_download);
        }

        if (RenbeDorContext.listMI.Count > 0)
        {
            // Takes the first entry, so messages run in the order they arrived; only one runs per
            // frame and the rest wait.
            MessageIn message = (MessageIn)RenbeDorContext.listMI[0];
            RenbeDorContext.listMI.RemoveAt(0);
            // The message is removed before it runs, so if execute throws, it is not retried on
            // the next frame.
            message.execute();            
        }    
    }

    public void Quit()
    {
        Application.Quit();        
    }    

    public void ShowFullAds(string url_image, string url_download)
    {
        // Each call adds a new component, so every Escape press while the quit ad is enabled adds
        // another panel.
        PanelFullAds panel = base.gameObject.AddComponent<PanelFullAds>();
        panel.SetParams(url_image, url_download);
    }

    public void ShowTopup(SCShopListRsp scShopListRsp)
    {
    }

    public void ShowMessage(string title, string message, string url_download)
    {
        // As with ShowFullAds, each call adds a separate panel component to this object.
        PanelPopupMessage panel = base.gameObject.AddComponent<PanelPopupMessage>();
        panel.SetParams(title, message, url_download);
    }

    public void HideMiniAds()
    {
        // Does nothing when this object has no PanelMiniAds.
        if (base.gameObject.GetComponent<PanelMiniAds>() != null)
            base.gameObject.GetComponent<PanelMiniAds>().DestroySelf();
    }
}
