/*
 * Picks the backend base address for the game and then moves on to the Authorization scene. Start
 * first wires global hooks: debug output, dialog display through WindowsManager, and the
 * not-enough-money prompt. When not in debug mode, it hides the logo and all server buttons and
 * selects the Russian server itself. In debug mode it waits for one of the button handlers to be
 * clicked. Each handler sets the address on UnityWebController, and also on the ControlVersion
 * component when one is present, in which case the scene change waits for that component's
 * Completed event; without one the scene loads at once.
 */
using com.VelteRel.Debug;
using com.VelteRel.Dialogs;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Money;
using UnityEngine;

public class SelectServerScreen : MonoBehaviour
{
    public UIButton RealServerButton;

    public UIButton TestServerButton;

    public UIButton ChinaServerButton;

    public UIButton FranceServerButton;

    public UIButton VietnamServerButton;

    public UIButton RussianServerButton;

    public UITexture LOGO;

    public const string TEST_SERVER_URL = "http://203.0.113.1:81";

    public const string EUROPE_SERVER_URL = "http://203.0.113.2:80";

    public const string REAL_SERVER_URL = "http://203.0.113.3";
      
    public const string CHINA_SERVER_URL = "http://203.0.113.4:81";

    public const string FRANCE_SERVER_URL = "http://203.0.113.5";

    public const string VIETNAM_SERVER_URL = "http://203.0.113.6";

    public const string RUSSIAN_SERVER_URL = "http://203.0.113.7:80";

    // Use this for initialization
    void Start ()
    {
        // The debugger is installed and then switched off, so debug output stays silent from the
        // start of this scene.
        DebugManager.SetDebuger(new UDebuger());
        DebugManager.Enable(false);

		// This must be fetched before the automatic server choice at the end of Start, because
		// every click handler reads it to decide whether to wait for the version check.
		_controlVersion = GetComponent<ControlVersion>();

        // Message dialog requests are shown as a WindowMessage; because of the cast, any argument
        // sent here must be a WindowMessageArg.
        DialogManager.MessageDialogAction = arg =>
        {
            WindowsManager.ShowWindow<WindowMessage>((WindowMessageArg)arg);
        };

        DialogManager.YesNoDialogAction = arg =>
        {
            WindowsManager.ShowWindow<WindowDialog>((WindowDialogArg)arg);
        };

        // When a payment lacks a currency, the player gets a yes/no prompt with localized text,
        // and answering yes opens the shop for that same currency.
        MoneyManager.I.SetMessageAction(currency =>
        {
            DialogManager.ShowDialog(new WindowDialogArg(LocalizationManager.Text("error.enoughmoneydeposit"), null)
            {
                ActionYes = () =>
                {
                    WindowsManager.ShowWindow<WindowShop>(new WindowShopArg(MainScreen.I, currency));
                }
            });
        });

        // Outside debug mode the player gets no choice, so all the choosing UI is hidden and the
        // server is chosen below.
        if (!IsDebugMode)
        {
            if(LOGO)
            {
                LOGO.gameObject.SetActive(false);
            }
            
            if (RealServerButton)
            {
                RealServerButton.gameObject.SetActive(false);
            }

            if (TestServerButton)
            {
                TestServerButton.gameObject.SetActive(false);
            }

            if (ChinaServerButton)
            {
                ChinaServerButton.gameObject.SetActive(false);
            }

            if (VietnamServerButton)
            {
                VietnamServerButton.gameObject.SetActive(false);
            }
            
            if (FranceServerButton)
            {
                FranceServerButton.gameObject.SetActive(false);
            }

			if (RussianServerButton)
			{
				RussianServerButton.gameObject.SetActive(false);
			}

            // This takes exactly the same route as a click on the Russian button, including the
            // wait for the version check when ControlVersion is present.
            OnRussianServerButtonClick();
        }
    }

    /// <summary>
    /// Public field, so it can be set per scene in the Inspector; true keeps the buttons visible
    /// for a manual choice.
    /// </summary>
    public bool IsDebugMode = true;

    /// <summary>
    /// The web client and the version checker are given the same base address, so the version check
    /// and later requests go to the same server; the other handlers below repeat this pattern with
    /// their own address.
    /// </summary>
    public void OnTestServerButtonClick()
    {
        UnityWebController.SetBaseUrl(TEST_SERVER_URL);

        if (_controlVersion)
        {
            _controlVersion.SetBaseUrl(TEST_SERVER_URL);
            LoadStartScreen();
        }
        else
        {
            LoadSelectLanguage();
        }
    }


    public void OnRussianServerButtonClick()
    {
        UnityWebController.SetBaseUrl(RUSSIAN_SERVER_URL);

        if (_controlVersion)
        {
            _controlVersion.SetBaseUrl(RUSSIAN_SERVER_URL);
            LoadStartScreen();
        }
        else
        {
            LoadSelectLanguage();
        }
    }

    public void OnEuropeServerButtonClick()
    {
        UnityWebController.SetBaseUrl(EUROPE_SERVER_URL);

        if (_controlVersion)
        {
            _controlVersion.SetBaseUrl(EUROPE_SERVER_URL);
            LoadStartScreen();
        }
        else
        {
            LoadSelectLanguage();
        }
    }

    public void OnFranceServerButtonClick()
    {
        UnityWebController.SetBaseUrl(FRANCE_SERVER_URL);

        if (_controlVersion)
        {
            _controlVersion.SetBaseUrl(FRANCE_SERVER_URL);
            LoadStartScreen();
        }
        else
        {
            LoadSelectLanguage();
        }
    }

    public void OnRealServerButtonClick()
    {
        UnityWebController.SetBaseUrl(REAL_SERVER_URL);

        if (_controlVersion)
        {
            _controlVersion.SetBaseUrl(REAL_SERVER_URL);
            LoadStartScreen();
        }
        else
        {
            LoadSelectLanguage();
        }
    }

    public void OnChinaServerButtonClick()
    {
        UnityWebController.SetBaseUrl(CHINA_SERVER_URL);

        if (_controlVersion)
        {
            _controlVersion.SetBaseUrl(CHINA_SERVER_URL);
            LoadStartScreen();
        }
        else
        {
            LoadSelectLanguage();
        }
    }

    public void OnVietnamServerButtonClick()
    {
        UnityWebController.SetBaseUrl(VIETNAM_SERVER_URL);

        if (_controlVersion)
        {
            _controlVersion.SetBaseUrl(VIETNAM_SERVER_URL);
            LoadStartScreen();
        }
        else
        {
            LoadSelectLanguage();
        }
    }
    private ControlVersion _controlVersion;

    /// <summary>
    /// This only subscribes, so the scene changes only when ControlVersion raises Completed. The
    /// level loads whatever isOk reports, because the flag is never read.
    /// </summary>
    private void LoadStartScreen()
    {
        _controlVersion.Completed += isOk =>
        {
            LoadSelectLanguage();
        };
    }

    private void LoadSelectLanguage()
    {
        // Loading is by scene name, so a scene with exactly this name must be in the build.
        Application.LoadLevel("Authorization");
    }
}
