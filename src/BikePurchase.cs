/*
 * Runs the vehicle shop screen: the arrow handlers step a selected index, and OnClickWeapon shows
 * that vehicle and its detail panel. For the first three entries, OnClickWeapon also checks a
 * saved unlock flag and either records the vehicle as the current choice or shows its price and
 * buy button. Each purchase handler reads the saved balance, deducts the price when it is enough,
 * and otherwise opens the shop panel, which OnCross closes. A rewarded-ad callback, subscribed
 * only while the component is enabled, adds 500 to the same balance, and the next and back buttons
 * load other scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Vehicle shop screen. One vehicle is shown at a time, chosen by the 1-based selectedVehicle. Cash is kept
/// in PlayerPrefs under Constant._Cash, and reads 520 when the key has never been saved.
/// </summary>
public class BikePurchase : MonoBehaviour
{
    public GameObject[] Weapon;
    /// <summary>
    /// Indexed in parallel with Weapon, cashtxt, buy and wDetail. Start and OnClickWeapon loop to
    /// Weapon.Length, so each of those arrays needs at least that many entries; this one holds
    /// five.
    /// </summary>
    private float[] Wprice = { 500, 10000, 20000, 35000, 42000 };
    public Text[] cashtxt;
    public Button[] buy;
    public GameObject nextbutton;
    public GameObject _shop;
    public Text totalCash;
    private int tempCount;


    public GameObject[] wDetail;
    /// <summary>
    /// Only the arrow handlers change it, one step at a time. OnClickWeapon subtracts 1 from it to
    /// index the arrays, so 1 maps to element 0.
    /// </summary>
    private int selectedVehicle = 1;
    public GameObject left;
    public GameObject right;


    // Use this for initialization
    void Start()
    {
        // Time.timeScale carries over between scene loads, and GamePlayController.SetTimeScale
        // lowers it to 0.0009, so normal speed is restored when the shop opens.
        Time.timeScale = 1.0f;

        for (int i = 0; i < Weapon.Length; i++)
        {
            // Labels are filled once here; for example, index 1 reads "Price: 10000 $". All of
            // them start hidden, and OnClickWeapon decides which one to show.
            cashtxt[i].text = "Price: " + Wprice[i].ToString() + " $";

            cashtxt[i].gameObject.SetActive(false);
            buy[i].gameObject.SetActive(false);

            wDetail[i].SetActive(false);
        }

        // Matches the starting selectedVehicle of 1.
        wDetail[0].SetActive(true);
    }

    private void OnEnable()
    {
        // Pairing this with the removal in OnDisable means the 500 reward is granted only while
        // this screen is enabled, and a destroyed shop is not left subscribed.
        AdsNetwork.IncentiveAdReward += RewardShown;

    }

    private void OnDisable()
    {
        AdsNetwork.IncentiveAdReward -= RewardShown;
    }

    public void _OnRewardVideo()
    {
        // No cash is granted here; the balance changes only in RewardShown when the subscribed
        // event fires.
        AdsNetwork.ShowIncentiveAd("unity");

    }

    private void RewardShown()
    {
        // With no saved balance the 520 default is used, so the first reward stores 1020.
        float cash = PlayerPrefs.GetFloat(Constant._Cash, 520);
        float tempCashTotal = cash + 500;

        PlayerPrefs.SetFloat(Constant._Cash, tempCashTotal);
    }
    // Update is called once per frame
    void Update()
    {
        // Arrow state follows selectedVehicle: 1 disables left, 2 enables both, and anything above 2
        // disables right. The arrows therefore move through indices 1 to 3 only.
        if (selectedVehicle == 1)
        {
            left.GetComponent<Button>().interactable = false;
            right.GetComponent<Button>().interactable = true;

        }
        else if (selectedVehicle > 0 && selectedVehicle <= 2)
        {
            left.GetComponent<Button>().interactable = true;
            right.GetComponent<Button>().interactable = true;

        }
        else
        {
            left.GetComponent<Button>().interactable = true;
            right.GetComponent<Button>().interactable = false;
        }
    }
    public void _OnLeftButton()
    {
        // There is no range check here. Update disables the left button at 1, and a value of 0
        // would make OnClickWeapon index wDetail[-1].
        selectedVehicle--;
        OnClickWeapon(selectedVehicle);
    }

    public void _OnRightButton()
    {
        selectedVehicle++;
        OnClickWeapon(selectedVehicle);

    }

    public void NextButton()
    {
        AudioManager._Instance.buttonSound();
        // The scene is loaded by name, so a scene with exactly this name must be in the build.
        SceneManager.LoadScene("GamePromotion");
    }

    public void BackButton()
    {
        // LoadScene takes effect in a later frame, so the button sound call that follows still
        // runs.
        SceneManager.LoadScene("MainMenu");
        AudioManager._Instance.buttonSound();
    }

    public void BuyWeapon1()
    {

        // Each BuyWeapon handler reads the balance fresh and buys when cash >= price, so an equal
        // amount is enough. For example, the default 520 against a price of 500 stores 20.
        float cash = PlayerPrefs.GetFloat(Constant._Cash, 520);

        float price = Wprice[0];


        if (cash >= price)
        {
            // The unlock flag is written together with the new balance; OnClickWeapon reads this
            // flag to decide whether the vehicle is owned.
            PlayerPrefs.SetInt(Constant._Weapon1, 1);
            cash = cash - price;
            PlayerPrefs.SetFloat(Constant._Cash, cash);
            buy[1].gameObject.SetActive(false);
            cashtxt[1].gameObject.SetActive(false);
            // Next is enabled so the player can continue once the purchase succeeds.
            nextbutton.GetComponent<Button>().interactable = true;
        }
        else
        {
            // When cash is short, the shop panel opens instead and nothing is deducted; OnCross
            // hides the panel.
            _shop.SetActive(true);
        }
        AudioManager._Instance.buttonSound();

    }

    public void BuyWeapon2()
    {
        // Follows the same flow as BuyWeapon1, with a price of 10000 and the flag
        // Constant._Weapon2.
        float cash = PlayerPrefs.GetFloat(Constant._Cash, 520);

        float price = Wprice[1];

        if (cash >= price)
        {
            PlayerPrefs.SetInt(Constant._Weapon2, 1);
            cash = cash - price;
            PlayerPrefs.SetFloat(Constant._Cash, cash);
            buy[1].gameObject.SetActive(false);
            cashtxt[1].gameObject.SetActive(false);
            nextbutton.GetComponent<Button>().interactable = true;
        }
        else
        {
            _shop.SetActive(true);
        }
        AudioManager._Instance.buttonSound();

    }
    public void BuyWeapon3()
    {
        // Follows the same flow, with a price of 20000, the flag Constant._Weapon3 and the UI
        // elements at index 2.
        float cash = PlayerPrefs.GetFloat(Constant._Cash, 520);

        float price = Wprice[2];

        if (cash >= price)
        {
            PlayerPrefs.SetInt(Constant._Weapon3, 1);
            cash = cash - price;
            PlayerPrefs.SetFloat(Constant._Cash, cash);
            buy[2].gameObject.SetActive(false);
            cashtxt[2].gameObject.SetActive(false);
            nextbutton.GetComponent<Button>().interactable = true;
        }
        else
        {
            _shop.SetActive(true);
        }
        AudioManager._Instance.buttonSound();

    }

    public void OnCross()
    {
        _shop.SetActive(false);
    }

    public void BuyWeapon4()
    {
        // The sound plays before the check here. On success only the balance is saved, with no
        // unlock flag, and the price label text becomes "0".
        float cash = PlayerPrefs.GetFloat(Constant._Cash, 520);

        float price = Wprice[3];

        AudioManager._Instance.buttonSound();

        if (cash >= price)
        {
            cash = cash - price;
            PlayerPrefs.SetFloat(Constant._Cash, cash);
            buy[3].gameObject.SetActive(false);
            cashtxt[3].text = "0";
            nextbutton.GetComponent<Button>().interactable = true;
        }
        else
        {
            _shop.SetActive(true);
        }
    }

    public void BuyWeapon5()
    {
        // Follows the same flow as BuyWeapon4, with a price of 42000 and the UI elements at index
        // 4.
        float cash = PlayerPrefs.GetFloat(Constant._Cash, 520);

        float price = Wprice[4];

        AudioManager._Instance.buttonSound();

        if (cash >= price)
        {
            cash = cash - price;
            PlayerPrefs.SetFloat(Constant._Cash, cash);
            buy[4].gameObject.SetActive(false);
            cashtxt[4].text = "0";
            nextbutton.GetComponent<Button>().interactable = true;
        }
        else
        {
            _shop.SetActive(true);
        }
    }

    /// <summary>
    /// index is 1-based. Every entry is hidden first so that only the chosen vehicle's objects end
    /// up visible, and then the switch applies the rules for each index.
    /// </summary>
    public void OnClickWeapon(int index)
    {
        for (int i = 0; i < Weapon.Length; i++)
        {
            Weapon[i].SetActive(false);
            cashtxt[i].gameObject.SetActive(false);
            buy[i].gameObject.SetActive(false);
            wDetail[i].SetActive(false);
        }

        nextbutton.GetComponent<Button>().interactable = true;
        // For example, index 3 shows wDetail[2].
        wDetail[index - 1].SetActive(true);
        AudioManager._Instance.buttonSound1();
        switch (index)
        {
            case 1:
                Weapon[index - 1].SetActive(true);
                nextbutton.GetComponent<Button>().interactable = true;
                // Constant._Weapon1 defaults to 1, so vehicle 1 counts as owned when no flag has
                // been saved. An owned vehicle also writes its number to Constant._Weapon as the
                // current choice.
                if (PlayerPrefs.GetInt(Constant._Weapon1, 1) == 1)
                {
                    PlayerPrefs.SetInt(Constant._Weapon, 1);
                    cashtxt[index - 1].gameObject.SetActive(false);
                    buy[index - 1].gameObject.SetActive(false);
                    Debug.Log("IFF...");
                }
                else
                {
                    nextbutton.GetComponent<Button>().interactable = false;
                    Debug.Log("Else...");
                }
                break;
            case 2:
                Weapon[index - 1].SetActive(true);
                // Flags 2 and 3 default to 0. Until a vehicle is bought, its price and buy button
                // are shown and Next is disabled, so the player cannot continue with a locked
                // vehicle.
                if (PlayerPrefs.GetInt(Constant._Weapon2, 0) == 1)
                {
                    PlayerPrefs.SetInt(Constant._Weapon, 2);
                    cashtxt[index - 1].gameObject.SetActive(false);
                    buy[index - 1].gameObject.SetActive(false);
                    nextbutton.GetComponent<Button>().interactable = true;
                }
                else
                {
                    cashtxt[index - 1].gameObject.SetActive(true);
                    buy[index - 1].gameObject.SetActive(true);
                    nextbutton.GetComponent<Button>().interactable = false;
                }

                break;
            case 3:
                Weapon[index - 1].SetActive(true);
                if (PlayerPrefs.GetInt(Constant._Weapon3, 0) == 1)
                {
                    PlayerPrefs.SetInt(Constant._Weapon, 3);
                    cashtxt[index - 1].gameObject.SetActive(false);
                    buy[index - 1].gameObject.SetActive(false);
                    nextbutton.GetComponent<Button>().interactable = true;
                }
                else
                {
                    cashtxt[index - 1].gameObject.SetActive(true);
                    buy[index - 1].gameObject.SetActive(true);
                    nextbutton.GetComponent<Button>().interactable = false;
                }
                break;

            // Indices 4 and 5 only show the model. Price text, buy button and Next keep the states
            // set before the switch: hidden, hidden and interactable.
            case 4:
                Weapon[index - 1].SetActive(true);
                break;
            case 5:
                Weapon[index - 1].SetActive(true);
                break;
        }


    }

}
