/*
 * Build makes every object of the scene through Make, which names it, places it at a world
 * position, parents it and sets it shown or hidden, and then hands these objects and components to
 * the scripts' public fields. The small helpers make the repeated kinds: text labels, the three
 * hands, the three choice buttons, and the shape and cloud templates. Those templates sit under
 * the hidden "prefabs" object, so they are not active in the hierarchy and get no frame calls or
 * contacts. The wiring at the end of Build refers to objects made earlier, so it has to come after
 * all of them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as the engine would load it: the scripts' objects, named as the
/// scripts look them up and wired through their public fields. Art and sounds are blank placeholders.
/// </summary>
public static class GameScene
{
    static GameObject Make(string name, float x, float y, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        // A null parent leaves the object at the root; positions stay world positions either way,
        // so parenting never moves an object.
        gameObject.transform.parent = parent?.transform;
        // Shown or hidden is set last; an object under a hidden parent, such as a heart under
        // "hearts", is not active in the hierarchy even when this passes true.
        gameObject.SetActive(active);
        return gameObject;
    }

    static Text MakeText(string name, float x, float y)
    {
        GameObject gameObject = Make(name, x, y);
        // The RectTransform takes the place of the Transform that Make placed, and that position
        // goes with it, so the position is set again here; without this every label would sit at
        // (0, 0).
        gameObject.AddComponent<RectTransform>().position = new Vector3(x, y, 0);
        return gameObject.AddComponent<Text>();
    }

    /// <summary>
    /// Hands are wide, so that a shape sent back is gone before the next one passes the enemy; shapes
    /// and the enemy are small, so that a shape leaving the box does not touch the enemy beside it.
    /// </summary>
    static void AddBody(GameObject gameObject, float radius, bool isKinematic)
    {
        // A gravity scale of 0 keeps the bodies that are not kinematic from falling, so shapes do
        // not drift downward; the body also lets the circle report contacts.
        Rigidbody2D body = gameObject.AddComponent<Rigidbody2D>();
        body.isKinematic = isKinematic;
        body.gravityScale = 0;
        gameObject.AddComponent<CircleCollider2D>().radius = radius;
    }

    static GameObject MakeHand(string name)
    {
        // Each hand starts hidden at (-550, 0), the same point as the "objects" marker, and is
        // tagged with its own name, so "stone" carries the tag "stone".
        GameObject hand = Make(name, -550, 0, null, false);
        hand.tag = name;
        AddBody(hand, 90, true);
        hand.AddComponent<AudioSource>();
        hand.AddComponent<Animator>().enabled = false;
        hand.AddComponent<SpriteRenderer>().sprite = new Sprite();
        return hand;
    }

    static changeSprite MakeButton(string name, float x, GameObject parent)
    {
        GameObject button = Make(name, x, -300, parent);
        button.AddComponent<SpriteRenderer>();
        button.AddComponent<AudioSource>();
        return button.AddComponent<changeSprite>();
    }

    static GameObject MakeShape(string name, GameObject prefabs)
    {
        // Each shape is tagged with its own name, such as "ObstaclePaper"; with radius 15 and a
        // body, a shape meets a hand of radius 90 when their centres come within 105.
        GameObject shape = Make(name, 0, 0, prefabs);
        shape.tag = name;
        shape.AddComponent<ObstacleMovement>();
        AddBody(shape, 15, false);
        return shape;
    }

    static GameObject MakeCloud(string name, GameObject prefabs)
    {
        GameObject cloud = Make(name, 0, 0, prefabs);
        cloud.AddComponent<SpriteRenderer>();
        cloudMovement movement = cloud.AddComponent<cloudMovement>();
        movement.speed1 = 100;
        movement.speed2 = 200;
        return cloud;
    }

    public static void Build()
    {
        GameObject camera = Make("Main Camera", 0, 0);
        camera.AddComponent<Camera>();
        GameObject water = Make("water", 0, -330);
        water.AddComponent<Renderer>();
        water.AddComponent<waterScroll>();
        GameObject prefabs = Make("prefabs", 0, 0, null, false);
        cloudSpawner clouds = Make("clouds", 0, 0).AddComponent<cloudSpawner>();
        clouds.target = camera;
        clouds.secondsToSpown = 1;
        clouds.obstacles = new[] { MakeCloud("cloud1", prefabs), MakeCloud("cloud2", prefabs) };

        GameObject script = Make("_script", 0, 0);
        score sc = script.AddComponent<score>();
        Health health = script.AddComponent<Health>();
        MileStone mileStone = script.AddComponent<MileStone>();
        sceneReflector reflector = script.AddComponent<sceneReflector>();
        script.AddComponent<loadHighScore>();
        script.AddComponent<Ads>();
        // The score label sits at (0, -80) and the high score at (0, 300); these same Text objects
        // are later handed to the hands, the retry button and the start script, so all of them
        // hold one label.
        sc.scoreText = MakeText("score", 0, -80);
        sc.HighestScoreText = MakeText("highScore", 0, 300);
        mileStone.ps = Make("milestone", 0, 150).AddComponent<ParticleSystem>();

        GameObject title = Make("title", 0, 200);
        title.AddComponent<playerfloating>();
        startScript start = Make("Start", 0, 0).AddComponent<startScript>();
        start.gameObject.AddComponent<AudioSource>();
        GameObject share = Make("Share", 200, -150);
        share.AddComponent<share>();
        Make("Quit", -200, -150).AddComponent<QuitGame>();

        GameObject player = Make("objects", -550, 0);
        GameObject stone = MakeHand("stone");
        stoneController stoneHand = stone.AddComponent<stoneController>();
        stoneHand.script = script;
        stoneHand.score = sc.scoreText;
        stoneHand.original = new Sprite();
        GameObject paper = MakeHand("paper");
        paperController paperHand = paper.AddComponent<paperController>();
        paperHand.script = script;
        paperHand.score = sc.scoreText;
        paperHand.original = new Sprite();
        GameObject scissor = MakeHand("scissor");
        scissorController scissorHand = scissor.AddComponent<scissorController>();
        scissorHand.script = script;
        scissorHand.score = sc.scoreText;

        GameObject buttons = Make("buttons", 0, -300, null, false);
        changeSprite rockBtn = MakeButton("rockBtn", -200, buttons);
        changeSprite paperBtn = MakeButton("paperBtn", 0, buttons);
        changeSprite scissorBtn = MakeButton("scissorBtn", 200, buttons);
        GameObject[] hands = { stone, paper, scissor };
        changeSprite[] choices = { rockBtn, paperBtn, scissorBtn };
        // Each button shows its own hand and hides the other two, picked by index modulo 3: for i
        // = 1 the paper button shows paper, hides scissor and stone, and has the scissor and rock
        // buttons as its two opaque objects. Hands and buttons must stay in the same order, rock,
        // paper, scissor, or a button would show the wrong hand.
        for (int i = 0; i < 3; i++)
        {
            choices[i].showObject = hands[i];
            choices[i].hideObject1 = hands[(i + 1) % 3];
            choices[i].hideObject2 = hands[(i + 2) % 3];
            choices[i].opequeObj1 = choices[(i + 1) % 3].gameObject;
            choices[i].opequeObj2 = choices[(i + 2) % 3].gameObject;
            choices[i].stone = stone;
            choices[i].paper = paper;
            choices[i].stoneSprite = new Sprite();
            choices[i].paperSprite = new Sprite();
        }

        // Five hearts a to e sit 50 apart, from x -550 to -350, under the hidden "hearts" parent,
        // so showing that parent shows all five at once.
        GameObject hearts = Make("hearts", -450, 250, null, false);
        health.a = Make("a", -550, 250, hearts);
        health.b = Make("b", -500, 250, hearts);
        health.c = Make("c", -450, 250, hearts);
        health.d = Make("d", -400, 250, hearts);
        health.e = Make("e", -350, 250, hearts);

        // The box starts hidden at (500, 0), across from the hands at -550.
        Spawn spawn = Make("Box", 500, 0, null, false).AddComponent<Spawn>();
        spawn.obstacles = new[] { MakeShape("ObstacleStone", prefabs), MakeShape("ObstaclePaper", prefabs), MakeShape("ObstacleScissor", prefabs) };
        spawn.spawnTimer = MakeText("timer", 0, 100);
        spawn.note = MakeText("note", 0, 150);
        spawn.note.gameObject.SetActive(false);
        spawn.rockBtn = rockBtn.gameObject;
        spawn.paperBtn = paperBtn.gameObject;
        spawn.scissorBtn = scissorBtn.gameObject;
        spawn.boxRotationSpeed = 100;

        GameObject enemy = Make("enemy", 0, 0, null, false);
        enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
        enemy.tag = "enemeyHidden";
        enemy.AddComponent<enemyEntrance>();
        // The enemy's circle has no body, yet its contacts with shapes are still reported, because
        // a pair counts when either circle has a body.
        enemy.AddComponent<CircleCollider2D>().radius = 20;
        GameObject carpet = Make("carpet", 0, -250, null, false);
        RetryButton retry = Make("Retry", 0, -100, null, false).AddComponent<RetryButton>();
        Make("Pause", 0, 0, null, false).AddComponent<PauseScene>();

        sc.spawner = spawn.gameObject;
        reflector.hearts = hearts;
        reflector.player = player;
        reflector.box = spawn.gameObject;
        // Chained assignments give one object to several fields at once: the health, retry and
        // start scripts all hold the same stone hand.
        health.rock = retry.stone = start.stone = stone;
        health.paper = retry.paper = paper;
        health.scissor = retry.scissor = scissor;
        health.btn1 = retry.btn1 = rockBtn.gameObject;
        health.btn2 = retry.btn2 = paperBtn.gameObject;
        health.btn3 = retry.btn3 = scissorBtn.gameObject;
        health.enemy = retry.enemy = start.enemy = enemy;
        health.carpet = retry.carpet = start.carpet = carpet;
        health.box = start.Box = spawn.gameObject;
        health.exit = retry.gameObject;
        health.shareBtn = start.shareBtn = share;
        retry.highScore = start.highScore = sc.HighestScoreText;
        retry.totalScore = sc.scoreText;
        start.title = title;
        start.bottons = buttons;
        start.health = hearts;
    }
}
