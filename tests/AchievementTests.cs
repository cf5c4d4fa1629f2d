/*
 * Drives the achievement scenes with key presses and checks the whole loop. It covers the list the
 * menu builds, the points, the unlocked sprite, the fading notices, the category buttons, and what
 * survives switching between escena2 and escena3. The checks reach the scene through the
 * AchievementManager singleton and through objects found by name, so renaming Items,
 * CanvasLogroVisual or the category buttons breaks them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of "escena2" and "escena3", the achievements.</summary>
public class AchievementTests : Harness
{
    [Fact]
    public void KeysWinTheirAchievementsTheThreeWinTeclasAndTheCategoriesSwitch()
    {
        // Set before the load so that the end of the test can show this unrelated saved key is
        // left as it was.
        PlayerPrefs.SetInt("numAdsVistos", 3);
        Engine.LoadScene("escena2");
        Engine.Frame();
        AchievementManager manager = AchievementManager.instance;
        Assert.False(manager.MenuLogros.activeSelf);
        manager.ActivarMenuLogros();
        Transform items = GameObject.Find("Items").transform;
        // The first child of each item holds its title. Teclas is the fourth item, and its second
        // and third children hold its description and its points.
        Assert.Equal(new[] { "D", "S", "A", "Teclas" }, Enumerable.Range(0, items.childCount).Select(i => items.GetChild(i).GetChild(0).GetComponent<Text>().text));
        Assert.Equal("Pulsa todas las teclas", items.GetChild(3).GetChild(1).GetComponent<Text>().text);
        Assert.Equal("200", items.GetChild(3).GetChild(2).GetComponent<Text>().text);

        Input.PressKey(KeyCode.A);
        Engine.Frame();
        // Only the A item, the third child, is expected to show the unlocked sprite after one
        // press.
        Assert.Same(manager.imagenDesbloqueada, items.GetChild(2).GetComponent<Image>().sprite);
        Assert.Equal("Puntos: 30", manager.textoPuntos.text);
        Transform notices = GameObject.Find("CanvasLogroVisual").transform;
        Assert.Equal(1, notices.childCount);
        Assert.Equal("A", notices.GetChild(0).GetChild(0).GetComponent<Text>().text);

        Input.PressKey(KeyCode.D);
        Engine.Frame();
        // With A and D won but not S, Teclas stays locked, because it needs all three keys.
        Assert.NotSame(manager.imagenDesbloqueada, items.GetChild(3).GetComponent<Image>().sprite);
        Input.PressKey(KeyCode.S);
        Engine.Frame();
        Assert.Same(manager.imagenDesbloqueada, items.GetChild(3).GetComponent<Image>().sprite);
        Assert.Equal("Puntos: 290", manager.textoPuntos.text);
        // The first A notice plus one each for D, S and Teclas makes four.
        Assert.Equal(4, notices.childCount);
        // A second press wins nothing new.
        Input.PressKey(KeyCode.A);
        Engine.Frame();
        Assert.Equal(4, notices.childCount);

        CanvasGroup notice = notices.GetChild(0).GetComponent<CanvasGroup>();
        // The first notice, about a frame old, is still fading in. The checks below expect it
        // fully opaque at two seconds, half faded near five, and destroyed by eight and a half.
        Assert.InRange(notice.alpha, 0.05f, 0.2f);
        Engine.RunSeconds(2f);
        Assert.Equal(1f, notice.alpha, 1);
        Engine.RunSeconds(3f);
        Assert.InRange(notice.alpha, 0.3f, 0.7f);
        Engine.RunSeconds(3.5f);
        Assert.True(notice == null);
        Assert.Equal(0, notices.childCount);

        ButtonManager itemsButton = GameObject.Find("ButtonItems").GetComponent<ButtonManager>();
        ButtonManager generalButton = GameObject.Find("ButtonGeneral").GetComponent<ButtonManager>();
        Assert.Same(itemsButton.encendido, itemsButton.GetComponent<Image>().sprite);
        manager.CambiarCategoria(generalButton.gameObject);
        Assert.True(generalButton.listaLogros.activeSelf);
        Assert.False(itemsButton.listaLogros.activeSelf);
        Assert.Same(generalButton.listaLogros.transform, manager.scrollRect.content);
        Assert.Same(itemsButton.neutral, itemsButton.GetComponent<Image>().sprite);
        // Clicking the category that is already open closes its list.
        generalButton.Click();
        Assert.False(generalButton.listaLogros.activeSelf);

        Input.PressKey(KeyCode.Q);
        Engine.Frame();
        // Q loads escena3 and E loads escena2 again.
        Assert.Equal("escena3", SceneManager.GetActiveScene().name);
        // The wins and the other saved keys outlive the load.
        Engine.Frame();
        AchievementManager.instance.ActivarMenuLogros();
        Assert.Same(AchievementManager.instance.imagenDesbloqueada, GameObject.Find("Items").transform.GetChild(3).GetComponent<Image>().sprite);
        Assert.Equal(3, PlayerPrefs.GetInt("numAdsVistos"));
        Input.PressKey(KeyCode.E);
        Engine.Frame();
        Assert.Equal("escena2", SceneManager.GetActiveScene().name);
        // The manager found after the reload is a new one, so the Teclas win it shows can only
        // have come from saved data.
        Assert.NotSame(manager, AchievementManager.instance);
    }
}
