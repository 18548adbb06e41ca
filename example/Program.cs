// The engine's part: builds the game and shop scenes as their scene files would, runs their frames,
// sends what physics and the buttons would, and prints what the scripts did.
// Arguments: the PlayerPrefs the shop would have saved, key=value each, e.g. ball=3 blue_sold=1 MoneyAmount=120
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Copies each argument into PlayerPrefs, takes the ball colour from the saved ball number, builds
// the game scene and runs one frame so its behaviours get Awake, Start and Update. It then plays
// one event at a time through SendMessage: a coin touch, a magnet reach, two enemy hits and the
// gravity pickup. Frames are advanced only where a script acts in Update, a coroutine or a timed
// destroy, and the state is printed after each step. Last, goshop leaves the scene, the shop is
// built, and a card's info method is called by reflection. Everything between steps lives in
// static engine state (loaded objects, Time, PlayerPrefs), so the order of these steps matters.
foreach (string arg in args)
{
    // Each argument is split at '=': "ball=3" saves 3 under "ball". An argument with no '=' throws
    // IndexOutOfRangeException, and a non-integer value throws FormatException. A repeated key
    // keeps its last value.
    PlayerPrefs.SetInt(arg.Split('=')[0], int.Parse(arg.Split('=')[1]));
}
// The saved ball number is 1-based: ball=3 gives colors[2], "pink". A missing key reads as 0 and
// gives index -1, which throws, as does any number above 7.
string color = Scenes.colors[PlayerPrefs.GetInt("ball") - 1];

// This must come before Scenes.Game, because LoadScene empties the loaded objects, coroutines and
// timed destroys, and would wipe a scene built earlier.
SceneManager.LoadScene("game");
GameControlScript game = Scenes.Game();
// Time.time goes from 0 to 1. All balls were built inactive and Find skips inactive objects, so
// the next Find only succeeds for a ball that Start activated.
PlayerLoop.RunFrame(1);
GameObject ball = GameObject.Find(color + "ball");
Console.WriteLine($"game scene: background {game.bg.GetComponent<SpriteRenderer>().sprite.name} / {game.gb.GetComponent<SpriteRenderer>().sprite.name}, "
    + $"post {game.post1.GetComponent<SpriteRenderer>().sprite.name} / {game.post2.GetComponent<SpriteRenderer>().sprite.name}, "
    + $"active spawner {game.spawner.First(s => s.activeSelf).name}, ball {ball.name}, attacks active {game.blue_attack.activeSelf || game.yellow_attack.activeSelf || game.pink_attack.activeSelf || game.black_attack.activeSelf}, "
    + $"pausemenu active {game.pausemenu.activeSelf}, money {GameControlScript.moneyAmount}");

GameObject coin = GameObject.Find("coin1");
// Plays the physics trigger: every behaviour on coin1 with an OnTriggerEnter2D gets the ball's
// collider.
coin.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
// The counter text is written in Update, so a frame is needed before moneyText shows the new
// collect value.
PlayerLoop.RunFrame(1);
Console.WriteLine($"coin touched by {ball.name}: money {GameControlScript.moneyAmount}, collected {GameControlScript.collect}, counter \"{game.moneyText.text}\", "
    + $"score {ScoreManager.score}, coin1 destroyed {GameObject.Find("coin1") == null}");

coin = GameObject.Find("coin2");
// This time the touching collider is the CoinMagnet's (tag "magnet"), not the ball's. The tests
// expect the coin to be pulled rather than collected.
coin.SendMessage("OnTriggerEnter2D", GameObject.Find("CoinMagnet").GetComponent<Collider2D>());
PlayerLoop.RunFrame(1);
// coin2 was placed at (3, 8) by Scenes.Game, and the ball was never moved from the origin. The
// velocity is read after the frame's Update.
Vector2 velocity = coin.GetComponent<Rigidbody2D>().velocity;
Console.WriteLine($"coin2 reached by the CoinMagnet at ({coin.transform.position.x}, {coin.transform.position.y}): velocity ({velocity.x:0.00}, {velocity.y:0.00}) towards {ball.name} at (0, 0)");

GameObject enemy = GameObject.Find("enemy");
// The rock keeps the default tag "Untagged", which the tests expect to leave the enemy alive and
// the score unchanged.
enemy.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject("rock") });
Console.WriteLine($"enemy hit by an untagged rock: active {enemy.activeSelf}, score {ScoreManager.score}");
// With the tag "attack", the tests expect the enemy deactivated, 5 points added, the camera's
// shake trigger set and a Blood clone spawned.
enemy.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject("sword") { tag = "attack" } });
// Instantiate names the copy "Blood(Clone)" and leaves it active, while the Blood template stays
// inactive and unfindable. The clone sits at the enemy's (8, 1).
GameObject blood = GameObject.Find("Blood(Clone)");
Console.WriteLine($"enemy hit by an attack: active {enemy.activeSelf}, score {ScoreManager.score}, camera shake {GameObject.Find("Main Camera").GetComponent<Animator>().GetBool("shake")}, "
    + $"{blood.name} at ({blood.transform.position.x}, {blood.transform.position.y})");

// The tests expect this to set gravityScale to -1 and character.grav to 1, and to destroy the
// pickup.
GameObject.Find("gravity").SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
Console.WriteLine($"{ball.name} through the gravity pickup: gravityScale {ball.GetComponent<Rigidbody2D>().gravityScale}, character.grav {character.grav}, "
    + $"pickup destroyed {GameObject.Find("gravity") == null}");

magnet_time timer = GameObject.Find("LinearTimer").GetComponent<magnet_time>();
// Time.time is 3 here, after the three 1 s frames run so far.
Console.WriteLine($"magnet timer after {Time.time} s: fillAmount {timer.GetComponent<Image>().fillAmount}, bar at ({timer.GetComponent<RectTransform>().localPosition.x}, {timer.GetComponent<RectTransform>().localPosition.y})");
// Eight more 1 s frames take Time.time from 3 to 11. That is past the point where the tests expect
// the bar, logo and CoinMagnet switched off, and past the Blood clone's timed destroy.
for (int i = 0; i < 8; i++)
{
    PlayerLoop.RunFrame(1);
}
Console.WriteLine($"magnet timer after {Time.time} s: fillAmount {timer.GetComponent<Image>().fillAmount}, bar active {timer.gameObject.activeSelf}, "
    + $"magnet_logo active {timer.magnet_logo.gameObject.activeSelf}, CoinMagnet active {timer.CoinMagnet.activeSelf}, Blood(Clone) gone {GameObject.Find("Blood(Clone)") == null}");

// The tests expect goshop to make "shop" the active scene with time scale 1. That clears the game
// objects, so the shop has to be built afterwards.
game.goshop();
Scenes.Shop();
// This frame runs the shop's Awake and Start. SoundManagerScript.instance is set here, and the
// ball buttons are reordered from the saved *_sold flags.
PlayerLoop.RunFrame(1);
Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, time scale {Time.timeScale}, "
    + $"balls in order: {Scenes.ShopOrder()}");

flip cards = GameObject.Find("Cards").GetComponent<flip>();
// flip has one public method per colour name; calling it stands in for pressing that card's info
// button. A colour without such a method makes GetMethod return null, and Invoke then throws.
typeof(flip).GetMethod(color).Invoke(cards, null);
// The image object stays active and only its SpriteRenderer is disabled, so Find still reaches it.
SpriteRenderer image = GameObject.Find(color + "_image").GetComponent<SpriteRenderer>();
Console.WriteLine($"{color} card info pressed: flip {GameObject.Find(color + "_card").GetComponent<Animator>().GetBool("flip")}, image shown {image.enabled}, "
    + $"sound {string.Join(" ", GameObject.Find("SoundManager").GetComponent<AudioSource>().played.Select(c => c.name))}");
// The tests expect the image to stay shown through 4 s and be hidden by 5 s.
for (int i = 0; i < 5; i++)
{
    PlayerLoop.RunFrame(1);
}
Console.WriteLine($"5 s later: image shown {image.enabled}");

// The scenes' objects with their Inspector fields.
public static class Scenes
{
    /// <summary>
    /// Index i is saved ball number i + 1, and also the slot of that colour's button in
    /// IndexChange.obj.
    /// </summary>
    public static readonly string[] colors = { "red", "blue", "pink", "green", "yellow", "violet", "black" };

    /// <summary>
    /// Builds the game scene's objects and wires each Inspector field, then returns the control
    /// script. LoadScene("game") must have cleared the previous scene first.
    /// </summary>
    public static GameControlScript Game()
    {
        GameControlScript game = new GameObject("GameControl").AddComponent<GameControlScript>();
        game.moneyText = new GameObject("MoneyText").AddComponent<Text>();
        game.background = new[] { new Sprite { name = "background0" }, new Sprite { name = "background1" } };
        game.post = new[] { new Sprite { name = "post0" }, new Sprite { name = "post1" } };
        game.bg = WithRenderer("bg");
        game.gb = WithRenderer("gb");
        game.post1 = WithRenderer("post1");
        game.post2 = WithRenderer("post2");
        // Both spawners start inactive; the tests expect Start to switch on exactly one.
        game.spawner = new[] { Inactive(new GameObject("spawner0")), Inactive(new GameObject("spawner1")) };
        foreach (string color in colors)
        {
            GameObject ball = new GameObject(color + "ball") { tag = "Player" };
            ball.AddComponent<Rigidbody2D>();
            ball.AddComponent<Collider2D>();
            // Sets the GameControlScript field named after the colour (red, blue, ...). Each ball
            // is tagged Player, gets a body and collider for the pickups, and starts inactive.
            typeof(GameControlScript).GetField(color).SetValue(game, Inactive(ball));
        }
        foreach (string color in new[] { "blue", "yellow", "pink", "black" })
        {
            typeof(GameControlScript).GetField(color + "_attack").SetValue(game, new GameObject(color + "_attack"));
        }
        game.pausemenu = new GameObject("pausemenu");

        // The camera carries the Screenshake tag, and its shake component drives the Animator on
        // the same object, where the tests read the shake trigger.
        GameObject camera = new GameObject("Main Camera") { tag = "Screenshake" };
        camera.AddComponent<shake>().camAnim = camera.AddComponent<Animator>();
        for (int i = 1; i <= 2; i++)
        {
            GameObject coin = new GameObject("coin" + i);
            // Coin i is placed at (3, 4i): coin1 at (3, 4) and coin2 at (3, 8).
            coin.transform.position = new Vector2(3, 4 * i);
            coin.AddComponent<Rigidbody2D>();
            coin.AddComponent<money>();
        }
        GameObject enemy = new GameObject("enemy");
        enemy.transform.position = new Vector2(8, 1);
        // The Blood template is inactive, so Find only ever returns its clone.
        enemy.AddComponent<enemy_death>().Blood = Inactive(new GameObject("Blood"));
        new GameObject("gravity").AddComponent<gravity>();

        // The timer's LinearTimer field is the Image on its own object, which is also where the
        // tests read fillAmount.
        magnet_time timer = WithImage("LinearTimer").gameObject.AddComponent<magnet_time>();
        timer.LinearTimer = timer.GetComponent<Image>();
        timer.magnet_logo = WithImage("magnet_logo");
        timer.ability_timer = WithImage("ability_timer");
        timer.cyborg_timer = WithImage("cyborg_timer");
        // The ability and cyborg timers start hidden; the placement tests switch them on per case.
        Inactive(timer.ability_timer.gameObject);
        Inactive(timer.cyborg_timer.gameObject);
        timer.CoinMagnet = new GameObject("CoinMagnet") { tag = "magnet" };
        timer.CoinMagnet.AddComponent<Collider2D>();
        return game;
    }

    /// <summary>
    /// Builds the shop's objects; LoadScene("shop") or goshop must have cleared the game scene
    /// first.
    /// </summary>
    public static void Shop()
    {
        GameObject sound = new GameObject("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManagerScript>().sounds = new[] { new AudioClip { name = "button" } };

        Transform balls = new GameObject("Balls").transform;
        IndexChange order = new GameObject("IndexChange").AddComponent<IndexChange>();
        order.obj = new GameObject[7];
        flip cards = new GameObject("Cards").AddComponent<flip>();
        // The loop runs backwards, so the buttons are parented black, violet, yellow, green, pink,
        // blue, red, and their start order is the reverse of colors.
        for (int i = 6; i >= 0; i--)
        {
            order.obj[i] = new GameObject(colors[i] + "_button");
            order.obj[i].transform.SetParent(balls);
            // Fills flip's redAnim ... blackAnim and red_image ... black_image fields by
            // reflection, one card animator and one hidden image per colour.
            typeof(flip).GetField(colors[i] + "Anim").SetValue(cards, new GameObject(colors[i] + "_card").AddComponent<Animator>());
            GameObject image = new GameObject(colors[i] + "_image");
            image.AddComponent<SpriteRenderer>().enabled = false;
            typeof(flip).GetField(colors[i] + "_image").SetValue(cards, image);
        }
        // The red button, obj[0], is also handed over as the red field.
        order.red = order.obj[0];
    }

    // The shop's ball buttons as their parent orders them.
    public static string ShopOrder() => string.Join(" ", colors.OrderBy(c => GameObject.Find(c + "_button").transform.GetSiblingIndex()));

    /// <summary>
    /// Returns the same object, so deactivation can wrap a constructor in place.
    /// </summary>
    static GameObject Inactive(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }

    static GameObject WithRenderer(string name)
    {
        GameObject obj = new GameObject(name);
        obj.AddComponent<SpriteRenderer>();
        return obj;
    }

    /// <summary>
    /// The RectTransform is added first, because the timer script places the logo and bar through
    /// their local positions.
    /// </summary>
    static Image WithImage(string name)
    {
        GameObject obj = new GameObject(name);
        obj.AddComponent<RectTransform>();
        return obj.AddComponent<Image>();
    }
}
