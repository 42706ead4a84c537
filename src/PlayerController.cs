/*
 * Keeps the no-ads button in step with the removeAds preference and the store's price, at Start
 * and after a noads purchase succeeds, and shakes the main camera through DOTween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public enum GameStatus
    {
        Start
    }

    public GameStatus status = GameStatus.Start;
    public GameObject noAdsButton;
    public Text noAdsPriceText;

    void Start()
    {
        updateNoAdsButton();
    }

    /// <summary>
    /// Shows the no-ads button with the store's price while the ads are not removed, and hides it
    /// once they are.
    /// </summary>
    public void updateNoAdsButton()
    {
        // A saved removeAds of 1 wins; with no price available, the button keeps its current
        // state.
        if (PlayerPrefs.GetInt("removeAds", 0) == 1)
        {
            noAdsButton.SetActive(false);
        }
        else if (IAPManager.Instance.PriceIsAvailable())
        {
            noAdsButton.SetActive(true);
            noAdsPriceText.text = IAPManager.Instance.GetItemPrice("noads");
        }
    }

    public void BuySuccess(string product)
    {
        if (product == "noads")
        {
            // This is saved first so the update below hides the button.
            PlayerPrefs.SetInt("removeAds", 1);
            updateNoAdsButton();
        }
    }

    public void BuyFailed()
    {
        Debug.Log("Buy failed, the ads stay");
    }

    public void CameraShake(float duration, float strength)
    {
        Camera.main.transform.DOShakePosition(duration, strength);
    }
}
