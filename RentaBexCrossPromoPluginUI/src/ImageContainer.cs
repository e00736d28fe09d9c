/*
 * Shows one image in a game-details popup: Init empties and hides the image and shows the loading
 * indicator until HideLoading is called, and a click asks the popup to zoom on this container.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RentaBex.CrossPromo.Plugin.UI
{
    public class ImageContainer : Container
    {
        [Serializable]
        public class UI
        {
            public Image Image;
        }

        public UI      ui;
        /// <summary>
        /// When true, disabling the object destroys it, so closing the popup discards this
        /// container instead of keeping it for reuse.
        /// </summary>
        public bool    CanDestroyAfterClosing = true;

        public ImageContainer()
        {

        }

        public override void Init(GameDetailsPopup popup)
        {
            base.Init(popup);

            _popup = popup;
            ui.Image.sprite = null;
            ui.Image.gameObject.SetActive(false);
            gameObject.SetActive(true);
            uiContainer.Loading.gameObject.SetActive(true);
        }

        public void HideLoading() => uiContainer.Loading.gameObject.SetActive(false);

        public void ImageContainer_Clicked()
        {
            _popup.Zoom(this);
        }

        protected override void OnDisable()
        {
            if (CanDestroyAfterClosing)
                Destroy(gameObject);
        }
    }
}
