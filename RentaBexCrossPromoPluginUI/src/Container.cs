using System;
using UnityEngine;
using UnityEngine.UI;

namespace RentaBex.CrossPromo.Plugin.UI
{
    /// <summary>
    /// Base of the elements that a details popup holds, each with its loading indicator.
    /// </summary>
    public class Container : MonoBehaviour
    {
        [Serializable]
        public class UIContainer
        {
            public Image Loading;
        }

        public UIContainer uiContainer;

        protected GameDetailsPopup _popup;

        public virtual void Init(GameDetailsPopup popup)
        {
            _popup = popup;
        }

        protected virtual void OnDisable()
        {
        }
    }
}
