using UnityEngine;

namespace RentaBex.CrossPromo.Plugin.UI
{
    /// <summary>
    /// Base of the plug-in's popups. A popup is closed with gameObject.SetActive(false), as its close
    /// button does.
    /// </summary>
    public class CrossPromoPopup : MonoBehaviour
    {
        public void Show()
        {
            gameObject.SetActive(true);
        }
    }
}
