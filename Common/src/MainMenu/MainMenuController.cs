using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace MainMenu
{
    /// <summary>
    /// The main menu: its dark background and the windows it shows over it.
    /// </summary>
    public class MainMenuController : MonoBehaviour
    {
        const float ANIMATION_TIME = 0.3f;
        const float DARK_BACKGROUND_ALPHA = 0.7f;

        Image m_darkBackground;

        /// <summary>
        /// Creates a full-screen black background under the menu, transparent until shown.
        /// </summary>
        public void CreateDarkBackground()
        {
            m_darkBackground = new GameObject("DarkBackground").AddComponent<Image>();
            m_darkBackground.transform.SetParent(transform);
            m_darkBackground.GetComponent<RectTransform>().offsetMin = new Vector2(0.0f, 0.0f);
            m_darkBackground.GetComponent<RectTransform>().offsetMax = new Vector2(0.0f, 0.0f);
            m_darkBackground.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        }

        /// <summary>
        /// Fades the dark background in, or out and then destroys it.
        /// </summary>
        public IEnumerator ShowDarkBackground(bool show)
        {
            Image background = m_darkBackground;
            float startAlpha = show ? 0.0f : DARK_BACKGROUND_ALPHA;
            float endAlpha = show ? DARK_BACKGROUND_ALPHA : 0.0f;
            float startTime = Time.time;
            while (Time.time - startTime <= ANIMATION_TIME)
            {
                float timeValue = (Time.time - startTime) / ANIMATION_TIME;
                background.color = new Color(0.0f, 0.0f, 0.0f, startAlpha + (endAlpha - startAlpha) * timeValue);
                yield return null;
            }

            background.color = new Color(0.0f, 0.0f, 0.0f, endAlpha);
            if (!show)
            {
                Destroy(background.gameObject);
            }
        }

        /// <summary>
        /// Grows the window from nothing to its size, or shrinks it to nothing and then destroys it.
        /// </summary>
        public IEnumerator ShowWindow(bool show, Transform window)
        {
            Vector3 startScale = show ? new Vector3() : Vector3.one;
            Vector3 endScale = show ? Vector3.one : new Vector3();
            float startTime = Time.time;
            while (Time.time - startTime <= ANIMATION_TIME)
            {
                window.localScale = Vector3.Lerp(startScale, endScale, (Time.time - startTime) / ANIMATION_TIME);
                yield return null;
            }

            window.localScale = endScale;
            if (!show)
            {
                Destroy(window.gameObject);
            }
        }
    }
}
