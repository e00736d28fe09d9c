using UnityEngine;
using UnityEngine.UI;

namespace Localization
{
    /// <summary>
    /// Shows the text of a localization key in the Text of its object.
    /// </summary>
    public class LocalizeText : MonoBehaviour
    {
        public string LocalizationKey;

        public void Refresh()
        {
            GetComponent<Text>().text = LocalizationManager.Instance.GetString(LocalizationKey);
        }
    }
}
