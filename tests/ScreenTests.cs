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
        Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        (slides.newSprite1, slides.newSprite2, slides.newSprite3, slides.newSprite4) = (sprites[0], sprites[1], sprites[2], sprites[3]);
        foreach (Sprite sprite in sprites)
        {
            Press(KeyCode.E);
            Assert.Same(sprite, slides.original.sprite);
        }
        Assert.Null(Host.Scene);
        Press(KeyCode.E);
        Assert.Same(sprites[3], slides.original.sprite);
        Assert.Equal("Game", Host.Scene);
    }

    [Fact]
    public void FinaleSlidesShowThreeSpritesThenEnd()
    {
        ToggleImage2 slides = Add<ToggleImage2>();
        slides.original = Add<Image>();
        Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite() };
        (slides.newSprite1, slides.newSprite2, slides.newSprite3) = (sprites[0], sprites[1], sprites[2]);
        foreach (Sprite sprite in sprites)
        {
            Press(KeyCode.E);
            Assert.Same(sprite, slides.original.sprite);
        }
        Press(KeyCode.E);
        Assert.Null(Host.Scene);
        Host.Frame();
        Assert.Equal("tobecontinue", Host.Scene);
    }

    [Fact]
    public void FinaleSlidesEndAtOnceOnB()
    {
        Add<ToggleImage2>();
        Press(KeyCode.B);
        Assert.Equal("tobecontinue", Host.Scene);
    }

    // A canvas with a child named "Text Box", which the dialogue scripts look up to hide the canvas.
    static GameObject TextBoxObject(out Canvas canvas)
    {
        canvas = Add<Canvas>("Canvas");
        GameObject box = new GameObject("Text Box");
        box.transform.parent = canvas.transform;
        return box;
    }

    [Fact]
    public void TextBoxShowsSixLinesThenHidesItsCanvas()
    {
        GameObject box = TextBoxObject(out Canvas canvas);
        TextBox text = box.AddComponent<TextBox>();
        text.textlines = new[] { "0", "1", "2", "3", "4", "5" };
        text.dialogueText = box.AddComponent<TMP_Text>();
        Host.Frame();
        Assert.Equal("0", text.dialogueText.text);
        for (int line = 1; line <= 5; line++)
        {
            Press(KeyCode.E);
            Assert.Equal(line.ToString(), text.dialogueText.text);
        }
        Assert.True(canvas.enabled);
        Press(KeyCode.E);
        Assert.False(canvas.enabled);
        Assert.Equal("5", text.dialogueText.text);
    }

    [Theory]
    [InlineData(KeyCode.E, 3, "3")]
    [InlineData(KeyCode.B, 0, "0")]
    public void SkippableTextBoxShowsFourLinesOrSkipsOnB(KeyCode key, int presses, string lastShown)
    {
        GameObject box = TextBoxObject(out Canvas canvas);
        Textbox2 text = box.AddComponent<Textbox2>();
        text.textlines = new[] { "0", "1", "2", "3" };
        text.dialogueText = box.AddComponent<TMP_Text>();
        Host.Frame();
        for (int i = 0; i < presses; i++)
        {
            Assert.True(canvas.enabled);
            Press(key);
        }
        Assert.Equal(lastShown, text.dialogueText.text);
        Assert.True(canvas.enabled);
        Press(key);
        Assert.False(canvas.enabled);
    }

    [Fact]
    public void BSkipsToGame()
    {
        Add<Skip>();
        Host.Frame();
        Assert.Null(Host.Scene);
        Press(KeyCode.B);
        Assert.Equal("Game", Host.Scene);
    }

    [Fact]
    public void TimedScenesCountDownThenLoad()
    {
        Add<timedscenechange>().timeStart = 1;
        Add<timedscene2>().timeStart = 2;
        Host.DeltaTime = 0.6f;
        Host.Frame();
        Assert.Null(Host.Scene);
        Host.Frame();
        Assert.Equal("Game", Host.Scene);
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
        Press(KeyCode.Escape);
        Assert.Null(Host.Scene);
        canvas.enabled = true;
        Press(KeyCode.Escape);
        Assert.Equal("Menu", Host.Scene);
    }

    [Fact]
    public void TabFlipsTheOptionsCanvases()
    {
        Canvas hidden = Add<Canvas>();
        hidden.gameObject.AddComponent<canvasonandoff>();
        Canvas shown = Add<Canvas>();
        shown.gameObject.AddComponent<canvasonandoff2>();
        shown.enabled = false;
        Host.Frame();
        Assert.False(hidden.enabled);
        Assert.True(shown.enabled);
        Press(KeyCode.Tab);
        Assert.True(hidden.enabled);
        Assert.False(shown.enabled);
        Press(KeyCode.Tab);
        Assert.False(hidden.enabled);
        Assert.True(shown.enabled);
    }

    [Fact]
    public void CursorScriptsShowHideAndUnlock()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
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
