/*
 * A reusable dialog whose three Show overloads choose the button set: purchase and cancel, OK
 * alone, or OK and cancel. Each overload activates the object, sets the text and stores only the
 * callbacks that are not null. The button handlers hide the dialog and then run the stored
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Prompting : MonoBehaviour
{
    public Text promptingText;
    public RectTransform okButton;
    public RectTransform cancelButton;
    public RectTransform purchasingButton;
    public Action onOkCallBack;
    public Action onCancelCallBack;
    /// <summary>
    /// Unlike the OK and cancel callbacks, this one is never cleared by Hide.
    /// </summary>
    public Action onPurchasingCallBack;  //购买回调
    /// <summary>
    /// 购买
    /// </summary>
    /// <param name="prompting"></param>
    /// <param name="cancelCallBack"></param>
    public void Show(string prompting, Action purchasingCallBack, Action cancelCallBack)
    {
        this.gameObject.SetActive(true);
        this.promptingText.text = prompting;
        // A null argument keeps whatever callback was stored before, which for the purchase
        // callback can come from an earlier Show.
        if (purchasingCallBack != null)
        {
            onPurchasingCallBack = purchasingCallBack;
        }
        if (cancelCallBack != null)
        {
            onCancelCallBack = cancelCallBack;
        }
        cancelButton.gameObject.SetActive(true);
        purchasingButton.gameObject.SetActive(true);
        okButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// 提示信息
    /// </summary>
    /// <param name="prompting"></param>
    /// <param name="okCallBack"></param>
    public void Show(string prompting, Action okCallBack)
    {
        this.gameObject.SetActive(true);
        this.promptingText.text = prompting;
        // Passing null leaves onOkCallBack null only if Hide has run since the last Show that set
        // it.
        if (okCallBack != null)
        {
            onOkCallBack = okCallBack;
        }
        cancelButton.gameObject.SetActive(false);
        purchasingButton.gameObject.SetActive(false);
        okButton.gameObject.SetActive(true);
    }
    /// <summary>
    /// 二选一提示信息
    /// </summary>
    /// <param name="prompting">信息</param>
    /// <param name="okCallBack"></param>
    /// <param name="cancelCallBack"></param>
    public void Show(string prompting, Action okCallBack, Action cancelCallBack, bool isOk)
    {
        this.gameObject.SetActive(true);
        this.promptingText.text = prompting;
        if (okCallBack != null)
        {
            onOkCallBack = okCallBack;
        }
        if (cancelCallBack != null)
        {
            onCancelCallBack = cancelCallBack;
        }

        cancelButton.gameObject.SetActive(true);
        purchasingButton.gameObject.SetActive(false);
        okButton.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
        onOkCallBack = null;
        onCancelCallBack = null;
    }


    /// <summary>
    /// The dialog hides before the callback runs, so a callback that reopens the dialog stays shown.
    /// </summary>
    public void OkButtonOnClick()
    {
        // Hide sets onOkCallBack to null, so the callback is copied into a local first.
        Action callBack = onOkCallBack;
        Hide();
        if (callBack != null)
        {
            callBack();
        }
    }
    public void PurchasingButtonOnClick()
    {
        // This handler reads the field after Hide, which works because Hide leaves
        // onPurchasingCallBack set.
        Hide();
        if (onPurchasingCallBack != null)
        {
            onPurchasingCallBack();
        }
    }
    public void CancelButtonOnClick()
    {
        // This uses the same copy-then-hide order as OkButtonOnClick, because Hide also clears
        // onCancelCallBack.
        Action callBack = onCancelCallBack;
        Hide();
        if (callBack != null)
        {
            callBack();
        }
    }
}
