using System;
using UnityEngine.UI;

namespace RentaBex.CrossPromo.Plugin.UI
{
    /// <summary>
    /// Shows a promoted game's details and zooms on one of its pictures.
    /// </summary>
    public class GameDetailsPopup : CrossPromoPopup
    {
        [Serializable]
        public class UIGameDetails
        {
            public Image ZoomImage;
        }

        public UIGameDetails uiGameDetails;

        /// <summary>
        /// Shows the container's picture large.
        /// </summary>
        public void Zoom(ImageContainer container)
        {
            uiGameDetails.ZoomImage.sprite = container.ui.Image.sprite;
            uiGameDetails.ZoomImage.gameObject.SetActive(true);
        }
    }
}
