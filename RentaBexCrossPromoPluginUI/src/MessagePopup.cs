/*
 * A popup that displays a single text message: Show opens it through the base popup, then writes
 * the given message into its text field.
 */
using System;
using TMPro;
using UnityEngine.UI;

namespace RentaBex.CrossPromo.Plugin.UI
{
    public class MessagePopup : CrossPromoPopup
    {
        [Serializable]
        public class UIMessage
        {
            public Image BackgroundZoomContainer;
            public TextMeshProUGUI Message;
        }

        public UIMessage uiMessage;

        public MessagePopup()
        {

        }

        public void Show(string message)
        {
            base.Show();
            uiMessage.Message.text = message;
        }
    }
}
