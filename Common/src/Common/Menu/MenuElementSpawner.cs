using System;
using UnityEngine;
using UnityEngine.UI;

namespace Common.Menu
{
    /// <summary>
    /// Builds the menu's windows.
    /// </summary>
    public static class MenuElementSpawner
    {
        /// <summary>
        /// Builds a window with a message and the buttons "Yes" and "No", which call onChoice with
        /// true and false. The window starts at scale zero, to be grown by the menu.
        /// </summary>
        public static Transform CreateConfirmationWindow(Transform parent, string message, Action<bool> onChoice)
        {
            Transform window = new GameObject("ConfirmationWindow").transform;
            window.SetParent(parent);
            window.localScale = new Vector3();

            Text messageText = new GameObject("Message").AddComponent<Text>();
            messageText.transform.SetParent(window);
            messageText.text = message;

            CreateButton(window, "Yes").onClick.AddListener(() => onChoice(true));
            CreateButton(window, "No").onClick.AddListener(() => onChoice(false));

            return window;
        }

        static Button CreateButton(Transform window, string name)
        {
            Button button = new GameObject(name).AddComponent<Button>();
            button.transform.SetParent(window);
            return button;
        }
    }
}
