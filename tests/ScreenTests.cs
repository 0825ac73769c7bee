/*
 * Checks the menu, slide, dialogue, timer, canvas and cursor scripts through the test host. Each
 * test adds a component and drives it by calling its method, pressing keys or running frames. It
 * then asserts on Host.Scene, Host.QuitAsked, the shown sprite or text, canvas flags or cursor
 * state. Host.Scene stays null until a script asks for a load, so asserting null shows nothing has
 * loaded yet.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Menus, slides, dialogue boxes and timers: the scripts that move between scenes.
public class ScreenTests : HostTest
{
    [Fact]
    public void PlayLoadsIntro()
    {
        // The button methods are called directly, as a UI click would call them, so no frame runs
        // before Host.Scene is checked.
        Add<PlayButton>().loadscene();
        Assert.Equal("Intro", Host.Scene);
    }

    [Fact]
    public void CreditsAndControlsLoadsCandc()
    {
        Add<CANDC>().candc();
        Assert.Equal("CANDC", Host.Scene);
    }

    [Fact]
    public void QuitAsksToQuit()
    {
        Add<Quit>().quit();
        Assert.True(Host.QuitAsked);
    }

    [Fact]
    public void IntroSlidesShowFourSpritesThenLoadGame()
    {
        ToggleImage slides = Add<ToggleImage>();
        slides.original = Add<Image>();
        (slides.newSprite1, slides.newSprite2, slides.newSprite3, slides.newSprite4) = (new Sprite(), new Sprite(), new Sprite(), new Sprite());
        foreach (Sprite sprite in new[] { slides.newSprite1, slides.newSprite2, slides.newSprite3, slides.newSprite4 })
        {
            Press(KeyCode.E);
            Assert.Same(sprite, slides.original.sprite);
        }
        Assert.Null(Host.Scene);
        // A fifth press keeps the last sprite shown and loads Game in the same step.
        Press(KeyCode.E);
        Assert.Same(slides.newSprite4, slides.original.sprite);
        Assert.Equal("Game", Host.Scene);
    }

    [Fact]
    public void FinaleSlidesShowThreeSpritesThenEnd()
    {
        ToggleImage2 slides = Add<ToggleImage2>();
        slides.original = Add<Image>();
        (slides.newSprite1, slides.newSprite2, slides.newSprite3) = (new Sprite(), new Sprite(), new Sprite());
        foreach (Sprite sprite in new[] { slides.newSprite1, slides.newSprite2, slides.newSprite3 })
        {
            Press(KeyCode.E);
            Assert.Same(sprite, slides.original.sprite);
        }
        // Unlike the intro slides, the press after the last sprite loads nothing at once;
        // tobecontinue appears only after one more frame.
        Press(KeyCode.E);
        Assert.Null(Host.Scene);
        Host.Frame();
        Assert.Equal("tobecontinue", Host.Scene);
    }

    [Fact]
    public void FinaleSlidesEndAtOnceOnB()
    {
        Add<ToggleImage2>();
        // B ends the finale immediately, before any slide has been shown and with no sprites or
        // image assigned.
        Press(KeyCode.B);
        Assert.Equal("tobecontinue", Host.Scene);
    }

    // The dialogue scripts hide the canvas above the object named "Text Box".
    static T TextBox<T>(out Canvas canvas, out TMP_Text text) where T : MonoBehaviour, new()
    {
        canvas = Add<Canvas>();
        text = Add<TMP_Text>("Text Box");
        text.transform.parent = canvas.transform;
        // The component sits on the Text Box object itself, so its canvas is the direct parent
        // created above.
        return text.gameObject.AddComponent<T>();
    }

    [Fact]
    public void TextBoxShowsSixLinesThenHidesItsCanvas()
    {
        TextBox box = TextBox<TextBox>(out Canvas canvas, out TMP_Text text);
        (box.textlines, box.dialogueText) = (new[] { "0", "1", "2", "3", "4", "5" }, text);
        Host.Frame();
        for (int line = 1; line <= 5; line++)
        {
            Press(KeyCode.E);
            Assert.Equal(line.ToString(), text.text);
        }
        Assert.True(canvas.enabled);
        Press(KeyCode.E);
        Assert.False(canvas.enabled);
    }

    [Theory]
    [InlineData(KeyCode.E, 3, "3")]
    [InlineData(KeyCode.B, 0, "0")]
    public void SkippableTextBoxShowsFourLinesOrSkipsOnB(KeyCode key, int presses, string lastShown)
    {
        Textbox2 box = TextBox<Textbox2>(out Canvas canvas, out TMP_Text text);
        (box.textlines, box.dialogueText) = (new[] { "0", "1", "2", "3" }, text);
        Host.Frame();
        for (int i = 0; i < presses; i++)
        {
            Press(key);
        }
        Assert.Equal(lastShown, text.text);
        Assert.True(canvas.enabled);
        Press(key);
        Assert.False(canvas.enabled);
    }

    [Fact]
    public void BSkipsToGame()
    {
        Add<Skip>();
        Press(KeyCode.B);
        Assert.Equal("Game", Host.Scene);
    }

    [Fact]
    public void TimedScenesCountDownThenLoad()
    {
        Add<timedscenechange>().timeStart = 1;
        Add<timedscene2>().timeStart = 2;
        // Each frame counts as 0.6 s. After one frame (0.6 s) neither timer is done; after three
        // (1.8 s) the 1-second timer has loaded Game; the fourth (2.4 s) passes 2 seconds and
        // loads Menu.
        Host.DeltaTime = 0.6f;
        Host.Frame();
        Assert.Null(Host.Scene);
        Host.Frame();
        Host.Frame();
        Assert.Equal("Game", Host.Scene);
        Host.Frame();
        Assert.Equal("Menu", Host.Scene);
    }

    [Fact]
    public void EscapeGoesBackToMenu()
    {
        Add<backtomenu>();
        Press(KeyCode.Escape);
        Assert.Equal("Menu", Host.Scene);
    }

    [Fact]
    public void PauseCanvasGoesToMenuOnEscapeOnlyWhileShown()
    {
        Canvas canvas = Add<Canvas>();
        canvas.gameObject.AddComponent<SceneManagementScript1>();
        canvas.enabled = false;
        // While the canvas is disabled, Escape does nothing; the same key works once the canvas is
        // shown.
        Press(KeyCode.Escape);
        Assert.Null(Host.Scene);
        canvas.enabled = true;
        Press(KeyCode.Escape);
        Assert.Equal("Menu", Host.Scene);
    }

    [Fact]
    public void TabFlipsTheOptionsCanvases()
    {
        Canvas hidden = Add<Canvas>(), shown = Add<Canvas>();
        hidden.gameObject.AddComponent<canvasonandoff>();
        shown.gameObject.AddComponent<canvasonandoff2>();
        shown.enabled = false;
        // The first frame sets the starting state, hiding the canvas with canvasonandoff and
        // showing the disabled one with canvasonandoff2; each Tab then swaps both.
        Host.Frame();
        Assert.Equal((false, true), (hidden.enabled, shown.enabled));
        Press(KeyCode.Tab);
        Assert.Equal((true, false), (hidden.enabled, shown.enabled));
        Press(KeyCode.Tab);
        Assert.Equal((false, true), (hidden.enabled, shown.enabled));
    }

    [Fact]
    public void CursorScriptsShowHideAndUnlock()
    {
        // The cursor starts locked and hidden so the frame shows that CursurShow and MouseUnlocked
        // change it, and adding hidecursur afterwards hides it again.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Add<CursurShow>();
        Add<MouseUnlocked>();
        Host.Frame();
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Add<hidecursur>();
        Host.Frame();
        Assert.False(Cursor.visible);
    }
}
