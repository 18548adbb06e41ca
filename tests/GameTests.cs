/*
 * Checks the game and shop scripts with xUnit against these engine classes. Each class's
 * constructor resets the shared static state and builds a fresh scene. Each test then sends
 * events, calls methods or runs frames and asserts on fields and found objects. GameTests starts
 * from the pink ball (ball=3) and 120 saved money after one 1 s frame. ShopTests saves only the
 * sold flags a case needs before building the shop. Time.time is never reset, so timing checks use
 * frame lengths or expressions in Time.time, not fixed clock values.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time, each in a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    GameControlScript game;
    GameObject ball;

    /// <summary>
    /// Order matters: LoadScene empties the old scene before building, and the statics and prefs
    /// outlive earlier tests, so they are zeroed. The prefs are set before the first frame because
    /// Start reads them.
    /// </summary>
    public GameTests()
    {
        SceneManager.LoadScene("game");
        PlayerPrefs.DeleteAll();
        GameControlScript.moneyAmount = GameControlScript.collect = ScoreManager.score = character.grav = 0;
        PlayerPrefs.SetInt("ball", 3);
        PlayerPrefs.SetInt("MoneyAmount", 120);
        game = Scenes.Game();
        PlayerLoop.RunFrame(1);
        // Saved ball 3 is colors[2], pink.
        ball = GameObject.Find("pinkball");
    }

    static Sprite SpriteOf(GameObject obj) => obj.GetComponent<SpriteRenderer>().sprite;

    [Fact]
    public void StartShowsOneRandomSceneAndTheChosenBall()
    {
        // n is the active spawner's index, and the background and post sprites are expected to
        // come from the same index.
        int n = Array.FindIndex(game.spawner, s => s.activeSelf);
        Assert.Single(game.spawner, s => s.activeSelf);
        Assert.Equal(game.background[n], SpriteOf(game.bg));
        Assert.Equal(game.background[n], SpriteOf(game.gb));
        Assert.Equal(game.post[n], SpriteOf(game.post1));
        Assert.Equal(game.post[n], SpriteOf(game.post2));
        Assert.False(game.blue_attack.activeSelf || game.yellow_attack.activeSelf || game.pink_attack.activeSelf || game.black_attack.activeSelf);
        Assert.False(game.pausemenu.activeSelf);
        Assert.Equal(120, GameControlScript.moneyAmount);
        // Find skips inactive objects, so only balls that Start switched on show up here.
        Assert.Equal(new[] { "pinkball" }, Scenes.colors.Where(c => GameObject.Find(c + "ball") != null).Select(c => c + "ball"));
    }

    [Fact]
    public void CounterShowsCoinsCollected()
    {
        // collect is set directly, and the frame's Update is expected to write it into the
        // counter.
        GameControlScript.collect = 7;
        PlayerLoop.RunFrame(1);
        Assert.Equal("7", game.moneyText.text);
    }

    [Fact]
    public void GoShopLoadsTheShop()
    {
        // A time scale of 0 stands for a paused game, which goshop is expected to restore to 1.
        Time.timeScale = 0;
        game.goshop();
        Assert.Equal("shop", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("GameControl"));
    }

    /// <summary>
    /// Each row gives the money set before the touch and the money expected after it. collect and
    /// score are expected to reach 1 in every row.
    /// </summary>
    [Theory]
    [InlineData("Player", 120, 121)]
    [InlineData("cyborg", 999999, 999999)]
    public void CoinPickedUpCountsAndIsDestroyed(string tag, int before, int after)
    {
        GameControlScript.moneyAmount = before;
        ball.tag = tag;
        GameObject.Find("coin1").SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
        Assert.Equal(after, GameControlScript.moneyAmount);
        Assert.Equal(1, GameControlScript.collect);
        Assert.Equal(1, ScoreManager.score);
        Assert.Null(GameObject.Find("coin1"));
    }

    [Fact]
    public void MagnetMakesTheCoinFlyToTheChosenBall()
    {
        GameObject coin = GameObject.Find("coin1");
        // coin1 sits at (3, 4), so the ball is straight above it and no x velocity is expected.
        ball.transform.position = new Vector2(3, 10);
        coin.SendMessage("OnTriggerEnter2D", GameObject.Find("CoinMagnet").GetComponent<Collider2D>());
        PlayerLoop.RunFrame(1);
        Assert.Equal(0, coin.GetComponent<Rigidbody2D>().velocity.x, 3);
        // The expected y is 10 * Time.time / (Time.time - 1). If this test ran first, the frame
        // ends at time 2, giving 10 * 2 / 1 = 20.
        Assert.Equal(10 * Time.time / (Time.time - 1), coin.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.NotNull(GameObject.Find("coin1"));
    }

    [Theory]
    [InlineData("OnParticleCollision", "attack", true)]
    [InlineData("OnTriggerEnter2D", "cyborg", true)]
    [InlineData("OnCollisionEnter2D", "attack", true)]
    [InlineData("OnParticleCollision", "Player", false)]
    [InlineData("OnTriggerEnter2D", "Untagged", false)]
    [InlineData("OnCollisionEnter2D", "magnet", false)]
    public void EnemyDiesOnlyByAttackOrCyborg(string message, string tag, bool dies)
    {
        GameObject enemy = GameObject.Find("enemy");
        GameObject other = new GameObject("other") { tag = tag };
        // Each message gets the argument type it takes: the GameObject for particles, a Collider2D
        // on it for triggers, a Collision2D wrapping it for collisions.
        object touch = message == "OnParticleCollision" ? other
            : message == "OnTriggerEnter2D" ? other.AddComponent<Collider2D>() : new Collision2D { gameObject = other };
        enemy.SendMessage(message, touch);
        Assert.Equal(!dies, enemy.activeSelf);
        Assert.Equal(dies, GameObject.Find("Main Camera").GetComponent<Animator>().GetBool("shake"));
        Assert.Equal(dies ? 5 : 0, ScoreManager.score);
        // With no clone, ?. gives null and null == 8 is false, so a surviving enemy must not leave
        // a clone behind.
        Assert.Equal(dies, GameObject.Find("Blood(Clone)")?.transform.position.x == 8);
        // Two seconds is enough for the clone's timed destroy to come due.
        PlayerLoop.RunFrame(2);
        Assert.Null(GameObject.Find("Blood(Clone)"));
    }

    [Fact]
    public void GravityPickupFlipsGravityAndSecondFlipsBack()
    {
        Rigidbody2D body = ball.GetComponent<Rigidbody2D>();
        GameObject.Find("gravity").SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
        Assert.Equal((-1f, 1), (body.gravityScale, character.grav));
        Assert.Null(GameObject.Find("gravity"));
        // The first pickup is already destroyed, so a second one is built and touched without a
        // frame.
        new GameObject("gravity2").AddComponent<gravity>().gameObject.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
        Assert.Equal((1f, 0), (body.gravityScale, character.grav));
    }

    [Fact]
    public void MagnetRunsOutAfterTenSeconds()
    {
        magnet_time timer = GameObject.Find("LinearTimer").GetComponent<magnet_time>();
        // After a 4 s frame the bar is expected half full, after 5 s more empty with the magnet
        // still on, and after one more frame switched off.
        PlayerLoop.RunFrame(4);
        Assert.Equal(0.5f, timer.GetComponent<Image>().fillAmount, 3);
        PlayerLoop.RunFrame(5);
        Assert.Equal(0, timer.GetComponent<Image>().fillAmount, 3);
        Assert.True(timer.CoinMagnet.activeSelf);
        PlayerLoop.RunFrame(1);
        Assert.False(timer.gameObject.activeSelf || timer.magnet_logo.gameObject.activeSelf || timer.CoinMagnet.activeSelf);
    }

    [Theory]
    [InlineData(false, false, -107.5f, 22f)]
    [InlineData(true, true, -107.5f, 22f)]
    [InlineData(true, false, 24.5f, 154f)]
    [InlineData(false, true, -237f, -107.9f)]
    public void BarAndLogoPlacedByOtherTimers(bool ability, bool cyborg, float logoX, float barX)
    {
        magnet_time timer = GameObject.Find("LinearTimer").GetComponent<magnet_time>();
        // The other timers are set before the frame because placement happens in Update.
        timer.ability_timer.gameObject.SetActive(ability);
        timer.cyborg_timer.gameObject.SetActive(cyborg);
        PlayerLoop.RunFrame(1);
        Assert.Equal((logoX, 104f), (timer.magnet_logo.GetComponent<RectTransform>().localPosition.x, timer.magnet_logo.GetComponent<RectTransform>().localPosition.y));
        Assert.Equal((barX, 102.7f), (timer.GetComponent<RectTransform>().localPosition.x, timer.GetComponent<RectTransform>().localPosition.y));
    }
}

public class ShopTests
{
    public ShopTests()
    {
        // Only the scene and prefs are reset here; each test builds the shop itself after saving
        // its flags.
        SceneManager.LoadScene("shop");
        PlayerPrefs.DeleteAll();
    }

    [Theory]
    [InlineData("blue_sold pink_sold green_sold yellow_sold violet_sold black_sold", "red blue pink green yellow violet black")]
    [InlineData("pink_sold", "red black pink violet yellow green blue")]
    [InlineData("", "red black violet yellow green pink blue")]
    public void BoughtBallsMoveToTheirPlacesOthersStay(string sold, string order)
    {
        // An empty string splits to no keys because of RemoveEmptyEntries, which gives the
        // nothing-sold case.
        foreach (string key in sold.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            PlayerPrefs.SetInt(key, 1);
        }
        // The flags must be saved before the frame, since the buttons are reordered during it.
        Scenes.Shop();
        PlayerLoop.RunFrame(1);
        Assert.Equal(order, Scenes.ShopOrder());
    }

    [Fact]
    public void CardFlipsWithSoundAndImageHidesAgain()
    {
        Scenes.Shop();
        PlayerLoop.RunFrame(1);
        flip cards = GameObject.Find("Cards").GetComponent<flip>();
        // Calling violet directly is what its info button would do; only the violet card is
        // expected to flip.
        cards.violet();
        Assert.True(cards.violetAnim.GetBool("flip"));
        Assert.False(cards.blackAnim.GetBool("flip"));
        Assert.Equal(new[] { "button" }, GameObject.Find("SoundManager").GetComponent<AudioSource>().played.Select(c => c.name));
        SpriteRenderer image = cards.violet_image.GetComponent<SpriteRenderer>();
        Assert.True(image.enabled);
        // The image is expected to stay shown through 4 s and be hidden by 5 s.
        PlayerLoop.RunFrame(4);
        Assert.True(image.enabled);
        PlayerLoop.RunFrame(1);
        Assert.False(image.enabled);
    }
}
