/*
 * Exercises the cross-promotion popups: a MessagePopup showing its text, image containers inside a
 * GameDetailsPopup that load a picture and zoom on it when clicked, and the popup destroying its
 * containers when it closes. The popup and its hidden zoom image are built fresh for each test,
 * and each container gets its own image and loading indicator.
 */
using RentaBex.CrossPromo.Plugin.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopupTests
{
    readonly GameDetailsPopup m_popup;
    readonly Image m_zoom;

    public PopupTests()
    {
        m_popup = Scene.Create("GameDetailsPopup", null).AddComponent<GameDetailsPopup>();
        m_zoom = Scene.Create("Zoom", m_popup.transform).AddComponent<Image>();
        // The zoom image starts hidden, so a click on a container has to show it.
        m_zoom.gameObject.SetActive(false);
        m_popup.uiGameDetails = new GameDetailsPopup.UIGameDetails { ZoomImage = m_zoom };
    }

    ImageContainer CreateContainer()
    {
        ImageContainer container = Scene.Create("ImageContainer", m_popup.transform).AddComponent<ImageContainer>();
        container.ui = new ImageContainer.UI { Image = Scene.Create("Image", container.transform).AddComponent<Image>() };
        container.uiContainer = new Container.UIContainer { Loading = Scene.Create("Loading", container.transform).AddComponent<Image>() };
        return container;
    }

    [Fact]
    public void MessagePopupShowsTheMessage()
    {
        GameObject popupObject = Scene.Create("MessagePopup", null);
        // The object is hidden before its popup component is added; Show is expected to activate
        // it.
        popupObject.SetActive(false);
        MessagePopup popup = popupObject.AddComponent<MessagePopup>();
        popup.uiMessage = new MessagePopup.UIMessage { Message = Scene.Create("Message", popupObject.transform).AddComponent<TextMeshProUGUI>() };

        popup.Show("Thanks for playing!");
        Assert.True(popupObject.activeSelf);
        Assert.Equal("Thanks for playing!", popup.uiMessage.Message.text);
    }

    [Fact]
    public void AContainerLoadsItsPictureAndZoomsOnIt()
    {
        ImageContainer container = CreateContainer();
        // Setting a sprite beforehand shows that Init clears the picture while it loads.
        container.ui.Image.sprite = new Sprite();
        container.Init(m_popup);
        Assert.Null(container.ui.Image.sprite);
        Assert.False(container.ui.Image.gameObject.activeSelf);
        Assert.True(container.uiContainer.Loading.gameObject.activeSelf);

        Sprite picture = new Sprite();
        container.ui.Image.sprite = picture;
        container.HideLoading();
        Assert.False(container.uiContainer.Loading.gameObject.activeSelf);

        // The click copies the container's current sprite into the zoom image and shows the zoom
        // image.
        container.ImageContainer_Clicked();
        Assert.Same(picture, m_zoom.sprite);
        Assert.True(m_zoom.gameObject.activeSelf);
    }

    [Fact]
    public void ClosingThePopupDestroysTheContainersThatAllowIt()
    {
        ImageContainer destroyed = CreateContainer();
        ImageContainer kept = CreateContainer();
        kept.CanDestroyAfterClosing = false;
        destroyed.Init(m_popup);
        kept.Init(m_popup);

        // Closing is done by hiding: this calls OnDisable on each enabled behaviour of the popup
        // and of its children.
        m_popup.gameObject.SetActive(false);
        // Uses == because the engine's Object operator counts a destroyed object as null even
        // though the reference is still set.
        Assert.True(destroyed == null);
        Assert.False(kept == null);
    }
}
