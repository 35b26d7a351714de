/*
 * The host's part of the game: it builds the objects that the game's scene would hold, with the
 * fields that the inspector would set and placeholder art named after what it shows, runs the
 * stand-in engine's frames, and takes the player's taps as typed lines (see README).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Display names of the nine cats. Index k in Names, NamesRu and Cats is the same cat, so the
    /// three arrays must stay the same length: BuildScene loops over Names.Length and reads
    /// NamesRu[k] and Cats[k].
    /// </summary>
    static readonly string[] Names = { "Ginger", "Marble", "Spot", "Sharpie", "Fluf", "Tiger", "Smokey", "Boots", "Shadow" };
    static readonly string[] NamesRu = { "Рыжик", "Шишка", "Пышка", "Шайба", "Пушок", "Тигр", "Дымок", "Сапожок", "Тень" };
    /// <summary>
    /// Lower-case names used to build sprite names, such as "cat_ginger" for index 0. Arts("cat_",
    /// Cats) yields sprites in cat order.
    /// </summary>
    static readonly string[] Cats = Names.Select(n => n.ToLower()).ToArray();
    /// <summary>
    /// Every sprite array built from this holds the "_ru" sprite at index 0 and the "_en" one at
    /// index 1.
    /// </summary>
    static readonly string[] Languages = { "ru", "en" };
    /// <summary>
    /// The numbers 0 to 19, boxed so Arts can append them. This gives twenty sprites named
    /// "tutorial_en0" to "tutorial_en19", and likewise for "tutorial_ru".
    /// </summary>
    static readonly object[] Messages = Enumerable.Range(0, 20).Cast<object>().ToArray();
    /// <summary>
    /// Object and sprite names of the six furniture pieces. Their order matches the FurnitureNames,
    /// FurnitureNamesRu and FurnitureDescription arrays set in BuildScene.
    /// </summary>
    static readonly string[] Furniture = { "sofa", "lamp", "rug", "aquarium", "scratching_post", "cat_tree" };

    static int Main()
    {
        // The whole scene is built before Engine.Load, so no Awake or OnEnable runs while fields
        // are still being filled. Load then wakes every active object at once.
        BuildScene();
        Engine.Load();
        Show();
        string line;
        // The loop ends at end of input or on a line that reads "quit" once trimmed. Every other
        // line, blank ones included, is followed by a fresh screen.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine("> " + line);
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int n = 0;
            // && binds tighter than ||. "tap name" taps match 0 and "tap name 2" taps the third
            // match; "tap name x" fails the parse and is reported as unknown.
            if (words.Length == 2 && words[0] == "tap" || words.Length == 3 && words[0] == "tap" && int.TryParse(words[2], out n))
            {
                Tap(words[1], n);
            }
            else if (words.Length > 0)
            {
                // A blank line has no words and prints nothing here, but it still runs the frames
                // below.
                Console.WriteLine("Unknown command: " + line);
            }
            Show();
        }
        Engine.Quit();
        return 0;
    }

    /// <summary>
    /// Taps the button on the n-th active object of that name, as a tap through its Image would.
    /// </summary>
    static void Tap(string name, int n)
    {
        // Only objects that Scene yields count, so an object under an inactive parent can't be
        // tapped, and n counts only the matches that carry a Button. An n past the end, or a
        // negative n, gives null.
        Button button = Scene(Engine.Roots, 0).Where(s => s.Key.name == name).Select(s => s.Key.GetComponent<Button>())
            .Where(b => b != null).ElementAtOrDefault(n);
        Image image = button == null ? null : button.GetComponent<Image>();
        // A disabled Button, or a disabled Image on the same object, blocks the tap. An object
        // with a Button and no Image can still be tapped.
        if (button == null || !button.enabled || image != null && !image.enabled)
        {
            Console.WriteLine("Nothing to tap: " + name + " " + n);
            return;
        }
        button.onClick.Invoke();
    }

    /// <summary>
    /// Runs 250 frames, then prints each active object that shows something.
    /// </summary>
    static void Show()
    {
        // At the stub's 60 frames a second, 250 frames move Time.time on by about 4.17 seconds, so
        // each command advances game time by that much.
        for (int i = 0; i < 250; i++)
        {
            Engine.Frame();
        }
        Console.WriteLine("--- screen");
        foreach (KeyValuePair<GameObject, int> s in Scene(Engine.Roots, 0))
        {
            Text text = s.Key.GetComponent<Text>();
            Image image = s.Key.GetComponent<Image>();
            float scale = s.Key.transform.localScale.x;
            // Each part is left out when it has nothing to show. Text comes only from an enabled
            // Text, with line breaks shown as " / ". A sprite name appears only when the Image is
            // enabled and its sprite exists and isn't destroyed. A scale appears only when x isn't
            // 1, so 0.5 prints " x0.5" and 1.333 prints " x1.33".
            string shown = (text != null && text.enabled ? ": " + (text.text ?? "").Replace("\n", " / ") : "")
                + (image != null && image.enabled && image.sprite ? " [" + image.sprite.name + "]" : "")
                + (scale != 1 ? " x" + scale.ToString("0.##", CultureInfo.InvariantCulture) : "");
            // Objects with nothing to show are skipped, but Scene still yields their children,
            // which print at their own deeper indent.
            if (shown != "")
            {
                Console.WriteLine(new string(' ', 2 * s.Value) + s.Key.name + shown);
            }
        }
    }

    /// <summary>
    /// Pre-order walk that pairs each object with its depth, roots at 0. An object whose own active
    /// flag is off is skipped together with its whole subtree, so the result is exactly the objects
    /// active in the hierarchy.
    /// </summary>
    static IEnumerable<KeyValuePair<GameObject, int>> Scene(IEnumerable<GameObject> objects, int depth)
    {
        foreach (GameObject g in objects.Where(g => g.activeSelf).ToArray())
        {
            yield return new KeyValuePair<GameObject, int>(g, depth);
            foreach (KeyValuePair<GameObject, int> s in Scene(g.transform.Cast<Transform>().Select(t => t.gameObject), depth + 1))
            {
                yield return s;
            }
        }
    }

    /// <summary>
    /// new GameObject puts the object among the scene roots, and SetParent with a parent takes it
    /// out again. An object made inactive here before Engine.Load stays asleep until something
    /// activates it.
    /// </summary>
    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            g.transform.SetParent(parent, false);
        }
        g.SetActive(active);
        return g;
    }

    static Text Txt(string name, Transform parent, string text)
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Img(string name, Transform parent, string sprite, bool active = true)
    {
        Image image = Obj(name, parent, active).AddComponent<Image>();
        image.sprite = Art(sprite);
        return image;
    }

    /// <summary>
    /// Returns the Image rather than the Button, so callers reach the object through .gameObject or
    /// the starting sprite through .sprite. Listeners are added in argument order.
    /// </summary>
    static Image Btn(string name, Transform parent, string sprite, params UnityAction[] onClick)
    {
        Image image = Img(name, parent, sprite);
        Button button = image.gameObject.AddComponent<Button>();
        foreach (UnityAction call in onClick)
        {
            button.onClick.AddListener(call);
        }
        return image;
    }

    static Sprite Art(string name)
    {
        // Each call makes a new Sprite, so two calls with the same name give different objects
        // that only share the name.
        return new Sprite(name);
    }

    static Sprite[] Arts(string prefix, IEnumerable<object> suffixes)
    {
        return suffixes.Select(s => Art(prefix + s)).ToArray();
    }

    /// <summary>
    /// Lets a component be created, configured and used in one expression. set runs once, and the
    /// same component is returned.
    /// </summary>
    static T With<T>(T component, Action<T> set)
    {
        set(component);
        return component;
    }

    /// <summary>
    /// Builds a quest card: a "quest" Image with a Quest and a Button that has no listeners, an
    /// "info" child holding the description LocalText and five empty Texts, and a "selected" Image.
    /// Only the description goes into quest.children. It serves as the work screen's template and
    /// as the run menu's quest.
    /// </summary>
    static Quest MakeQuest(string name, Transform parent)
    {
        Image back = Img(name, parent, "quest");
        Quest quest = back.gameObject.AddComponent<Quest>();
        back.gameObject.AddComponent<Button>();
        GameObject info = Obj("info", back.transform);
        quest.children = new[] { Obj("description", info.transform).AddComponent<LocalText>() };
        foreach (string label in new[] { "reward", "time", "smart", "cute", "play" })
        {
            Txt(label, info.transform, "");
        }
        quest.Selection = Img("selected", back.transform, "selected").gameObject;
        return quest;
    }

    static LocalText Label(Transform parent, string english, string russian)
    {
        return With(Obj("label", parent).AddComponent<LocalText>(), t => { t.TextEnglish = english; t.TextRussian = russian; });
    }

    /// <summary>
    /// Every field is filled here before Engine.Load, so the scripts' Awake and Start already see
    /// the finished scene.
    /// </summary>
    static void BuildScene()
    {
        Obj("Camera", null).AddComponent<Camera>();
        GameObject manager = Obj("GameManager", null);
        TextController texts = manager.AddComponent<TextController>();
        ImageController images = manager.AddComponent<ImageController>();
        CatManager catManager = manager.AddComponent<CatManager>();
        ScreenManager screen = manager.AddComponent<ScreenManager>();
        Transform canvas = Obj("Canvas", manager.transform).AddComponent<Canvas>().transform;
        // Templates live under this inactive root, so they never wake, show or take taps. Their
        // own active flag stays on, so copies made by Instantiate, which go to the scene root,
        // come out active.
        GameObject prefabs = Obj("Prefabs", null, false);
        GameObject controllers = Obj("Controllers", null);
        HouseController house = controllers.AddComponent<HouseController>();
        ShopController shop = controllers.AddComponent<ShopController>();
        // Controllers gets the same HouseController and ShopController instances that sit beside
        // it on this object.
        controllers.AddComponent<Controllers>().House = house;
        controllers.GetComponent<Controllers>().Shop = shop;
        shop.Locked = Art("locked");
        shop.ObjectFloor1 = shop.ObjectFloor2 = new Image[0];
        GameObject ads = Obj("Ads", null);
        ads.AddComponent<AdValues>();
        UnityAdsExample rewarded = With(ads.AddComponent<UnityAdsExample>(), u => { u.gameId = "1000000"; u.TestMode = true; u.zoneId = "rewardedVideo"; });

        // The house: floors, furniture, cats and the buttons around them.
        Transform home = Obj("House", canvas).transform;
        house.Background = Img("Background", home, "house0");
        // House0 is the very sprite the background starts with.
        house.House0 = house.Background.sprite;
        house.HouseFloor1 = Art("house_floor1");
        house.HouseFloor2 = Art("house_floor2");
        house.House1 = Art("house1");
        house.Floor1Button = Btn("floor1", home, "floor_locked", () => rewarded.ShowAdFloor(0)).gameObject;
        house.Floor2Button = Btn("floor2", home, "floor_locked", () => rewarded.ShowAdFloor(1)).gameObject;
        house.Furniture = Furniture.Select(f => Img(f, home, f, false)).ToArray();
        house.FurnitureNames = new[] { "Sofa", "Lamp", "Rug", "Aquarium", "Scratching post", "Cat tree" };
        house.FurnitureNamesRu = new[] { "Диван", "Лампа", "Ковёр", "Аквариум", "Когтеточка", "Домик" };
        house.FurnitureDescription = new[] { "A soft place to nap", "Warm light for cold nights", "Made for lying on", "Fish to watch all day", "Sharp claws, safe sofa", "A tower to climb" };
        house.FurnitureDescriptionRu = new[] { "Мягкое место для сна", "Тёплый свет холодными вечерами", "Создан, чтобы на нём лежать", "Рыбки, чтобы смотреть весь день", "Острые когти, целый диван", "Башня, чтобы лазать" };
        catManager.cats = new Cat[Names.Length];
        for (int k = 0; k < Names.Length; k++)
        {
            Cat cat = catManager.cats[k] = Img(Names[k], home, "cat_" + Cats[k]).gameObject.AddComponent<Cat>();
            cat.Name = Names[k];
            cat.Name_ru = NamesRu[k];
            // Stats cycle by index: Smartness runs 1, 2, 3, 1, ... and Cuteness 1, 2, 1, .... For
            // example, Fluf (k = 4) gets smartness 2 and cuteness 1.
            cat.Smartness = 1 + k % 3;
            cat.Cuteness = 1 + k % 2;
            cat.Playfulness = 2;
            // cat is declared inside the loop, so each listener keeps its own cat rather than the
            // last one.
            cat.gameObject.AddComponent<Button>().onClick.AddListener(() => screen.showCatUpgrade(cat));
            Txt("info_text", Img("info", cat.transform, "info").transform, "");
            // The collect button is named after the cat, such as "collect_Ginger", and a "tap"
            // command uses that name.
            Txt("collect_text", Btn("collect_" + Names[k], cat.transform, "collect", cat.CollectMoney).transform, "");
        }
        // Only the first cat, Ginger, starts with Enabled set.
        catManager.cats[0].Enabled = true;
        Btn("shop", home, "shop", screen.showShop);
        Btn("work", home, "work", screen.showWork);
        Btn("menu", home, "menu", screen.showMainScreen);
        Btn("ad_coins", home, "ad_coins", rewarded.ShowAdCoins);
        Btn("ad_fish", home, "ad_fish", rewarded.ShowAdFish);
        // The notify button is built with no listeners. Its Notification's button field and its
        // setJob listener are wired afterwards.
        Notification notification = Btn("notify", home, "notify").gameObject.AddComponent<Notification>();
        notification.button = notification.GetComponent<Button>();
        notification.button.onClick.AddListener(notification.setJob);
        Txt("money_text", canvas, "");
        Txt("fish_text", canvas, "");

        // A cat's card.
        GameObject upgrade = screen.Upgrade = Img("Upgrade", canvas, "card", false).gameObject;
        texts.UpgradeTextName = Txt("upgrade_name", upgrade.transform, "");
        texts.upgrade_text_smart = Txt("upgrade_smart", upgrade.transform, "");
        texts.upgrade_text_cute = Txt("upgrade_cute", upgrade.transform, "");
        texts.upgrade_text_frisk = Txt("upgrade_play", upgrade.transform, "");
        // The bar order smart, cute, play matches the stat index 0, 1, 2 passed to addStats below.
        images.progressBars = new[] { "smart_bar", "cute_bar", "play_bar" }.Select(b => Img(b, upgrade.transform, "bar")).ToArray();
        catManager.FeedBar = Img("FeedBar", upgrade.transform, "feed_bar").gameObject;
        Btn("train_smart", upgrade.transform, "book_smart", () => screen.addStats(0));
        Btn("train_cute", upgrade.transform, "book_cute", () => screen.addStats(1));
        Btn("train_play", upgrade.transform, "book_play", () => screen.addStats(2));
        Btn("feed", upgrade.transform, "feed", screen.feedCat);
        Btn("upgrade_close", upgrade.transform, "close", screen.hideCatUpgrade);
        screen.Fade = Img("Fade", canvas, "fade", false).gameObject;

        // The shop and its three tabs.
        Transform shopScreen = (screen.Shop = Img("Shop", canvas, "shop_back", false).gameObject).transform;
        // The three tab labels are kept so that LocalManager can receive them together with the
        // gain label.
        LocalText[] tabLabels =
        {
            Label(Btn("tab_cats", shopScreen, "tab", () => screen.ShopSetTab(0)).transform, "Cats", "Коты"),
            Label(Btn("tab_food", shopScreen, "tab", () => screen.ShopSetTab(1)).transform, "Food", "Еда"),
            Label(Btn("tab_furniture", shopScreen, "tab", () => screen.ShopSetTab(2)).transform, "Furniture", "Мебель"),
        };
        Btn("shop_close", shopScreen, "close", screen.hideShop);
        Btn("buy_furniture", shopScreen, "buy", screen.BuyFurniture);
        screen.Shop_Cat = Obj("Shop_Cat", shopScreen);
        screen.Shop_Cat.AddComponent<CatButtonsManager>();
        for (int k = 0; k < Names.Length; k++)
        {
            // Nine cat items, buy_cat0 to buy_cat8. Each is a Button with no listeners, holding
            // five empty Texts and the cat's picture.
            Transform item = Btn("buy_cat" + k, screen.Shop_Cat.transform, "shop_item").transform;
            foreach (string label in new[] { "cost", "name", "smart", "cute", "play" })
            {
                Txt(label, item, "");
            }
            Img("picture", item, "cat_" + Cats[k]);
        }
        screen.Shop_Food = Obj("Shop_Food", shopScreen);
        for (int k = 0; k < 3; k++)
        {
            // A for loop's k is one variable shared by all iterations. Without this copy, every
            // food button would call BuyFood(3).
            int pack = k;
            // The sprite name is "fish" followed by GameValues.FoodGet for the same pack index.
            Btn("buy_food" + k, screen.Shop_Food.transform, "fish" + GameValues.FoodGet[k], () => screen.BuyFood(pack));
        }
        Btn("buy_upgrade", screen.Shop_Food.transform, "upgrade", screen.BuyUpgrade);
        screen.Shop_Furniture = Obj("Shop_Furniture", shopScreen);
        screen.Shop_Furniture.AddComponent<FurnitureButtonsManager>();
        for (int k = 0; k < Furniture.Length; k++)
        {
            Transform item = Btn("buy_furniture" + k, screen.Shop_Furniture.transform, "shop_item").transform;
            foreach (string label in new[] { "cost", "name", "description" })
            {
                Txt(label, item, "");
            }
            Img("picture", item, Furniture[k]);
        }

        // The work screen: quests and the free cats to send.
        GameObject questPrefab = MakeQuest("quest", prefabs.transform).gameObject;
        GameObject work = screen.Work = Img("Work", canvas, "work_back", false).gameObject;
        JobMenu jobs = work.AddComponent<JobMenu>();
        WorkCatButtonsManager workCats = jobs.CatsManager = work.AddComponent<WorkCatButtonsManager>();
        jobs.quest = questPrefab;
        jobs.Container = Obj("Container", work.transform);
        jobs.ContainerPr = Obj("ContainerPr", work.transform);
        jobs.JobsPage = Obj("JobsPage", work.transform);
        // Each of the nine entries is a container of stat texts and icons. The tappable part is
        // its child "work_cat" + k, which carries a "selected" Image.
        workCats.Buttons = new GameObject[Names.Length];
        for (int k = 0; k < Names.Length; k++)
        {
            Transform item = (workCats.Buttons[k] = Obj("cat_button" + k, work.transform)).transform;
            Txt("play", item, "");
            Img("play_icon", item, "play");
            Txt("cute", item, "");
            Img("cute_icon", item, "cute");
            Img("smart_icon", item, "smart");
            Txt("smart", item, "");
            Img("selected", Btn("work_cat" + k, item, "cat_" + Cats[k]).transform, "selected");
        }
        jobs.ButtonStart = Btn("ButtonStart", work.transform, "start_job", jobs.WorkCat).gameObject;
        jobs.ButtonStart.SetActive(false);
        Btn("work_close", work.transform, "close", screen.hideWork);

        // The run menu, with its one quest.
        GameObject catButton = Btn("CatButton", prefabs.transform, "cat_button").gameObject;
        Txt("stats", catButton.transform, "");
        Transform run = Obj("RunMenu", canvas).transform;
        RunMenu runMenu = run.gameObject.AddComponent<RunMenu>();
        // The run quest asks for 2 in each stat and pays 500 for a Time of 900. The texts below
        // are read from it at build time, and the requirements text repeats 2/2/2 by hand.
        Quest runQuest = runMenu.quest = With(MakeQuest("run_quest", run), q => { q.En_Description = "Walk the dog"; q.Ru_Description = "Выгуливать собаку"; q.Time = 900; q.Reward = 500; q.ReqSmart = q.ReqCute = q.ReqPlayful = 2; });
        runMenu.Name = Txt("run_name", run, runQuest.En_Description);
        runMenu.Time = Txt("run_time", run, runQuest.TimeStr);
        runMenu.Requirments = Txt("run_requirements", run, "2/2/2");
        LocalText gainLabel = Label(run, "Expected gain", "Ожидаемая оплата");
        runMenu.Reward = Txt("run_reward", run, "0");
        runMenu.catButtons = new GameObject[Names.Length];
        runMenu.manager = catManager;
        runMenu.CatButton = catButton;
        runMenu.Container = Obj("run_cats", run);
        runMenu.buttons = Arts("cat_", Cats);
        runMenu.Working = Art("working");
        runMenu.HungryPanel = Img("HungryPanel", run, "hungry", false).gameObject;
        Btn("run_refill", run, "refill", runMenu.reFill);
        Btn("run_start", run, "start_job", runMenu.WorkCat);

        // The reward popup that CatManager copies when a job ends.
        GameObject rewardPrefab = catManager.reward = Img("reward", prefabs.transform, "popup").gameObject;
        Reward reward = rewardPrefab.AddComponent<Reward>();
        reward.cats = Arts("cat_", Cats);
        reward.cat = Img("reward_cat", rewardPrefab.transform, "cat_ginger");
        reward.text = Txt("reward_text", rewardPrefab.transform, "");
        reward.button = Btn("reward_button", rewardPrefab.transform, "take_en", reward.Hide);
        // button_en is the sprite the button starts with; button_ru is a separate sprite for the
        // Russian face.
        reward.button_en = reward.button.sprite;
        reward.button_ru = Art("take_ru");
        reward.text_en = new[] { "Your cat", "is back and brought", "Here is a gift for you" };
        reward.text_ru = new[] { "Твой кот", "вернулся и принёс", "Вот тебе подарок" };

        // The title screen.
        GameObject title = screen.MainScreen = Img("MainScreen", canvas, "title_back").gameObject;
        LocalImage logo = With(Obj("logo", title.transform).AddComponent<LocalImage>(), l => { l.ImageEnglish = Art("logo_en"); l.ImageRussian = Art("logo_ru"); });
        LocalManager local = Obj("LocalManager", null).AddComponent<LocalManager>();
        // LocalManager switches only the three tab labels, the gain label and the logo; other
        // texts are not in its lists.
        local.m_text = tabLabels.Concat(new[] { gainLabel }).ToArray();
        local.m_images = new[] { logo };
        images.StartButton = Btn("start", title.transform, "start_en", screen.hideMainScreen);
        images.More = Btn("more", title.transform, "more_en", screen.URL);
        images.Sound = Btn("sound", title.transform, "sound_on_en", screen.mute);
        // The two listeners run in this order: TranslateButtons, then local.Switch.
        images.Language = Btn("language", title.transform, "language_en", images.TranslateButtons, local.Switch);
        // Each array holds the Russian sprite at index 0 and the English one at index 1, while the
        // buttons start with the English sprites.
        images.start_sprite = Arts("start_", Languages);
        images.more_sprite = Arts("more_", Languages);
        images.sound_sprite_active = Arts("sound_on_", Languages);
        images.sound_sprite_inactive = Arts("sound_off_", Languages);
        images.language_sprite_active = Arts("language_", Languages);

        // Tutorial messages, shown over everything.
        Tutorial tutorial = screen.tutorial = catManager.tutorial = Obj("Tutorial", canvas).AddComponent<Tutorial>();
        tutorial.Panel = Obj("Panel", tutorial.transform, false);
        tutorial.Message = Btn("tutorial_message", tutorial.Panel.transform, "tutorial", tutorial.hideMessage);
        tutorial.RuMessages = Arts("tutorial_ru", Messages);
        tutorial.EnMessages = Arts("tutorial_en", Messages);

        // Sound effects and music.
        GameObject sounds = Obj("Static", null);
        // SoundPlayer's music source is an AudioSource on the same object, and Sound is the very
        // Image of the title's sound button.
        SoundPlayer soundPlayer = sounds.AddComponent<SoundPlayer>();
        soundPlayer.musicSource = sounds.AddComponent<AudioSource>();
        soundPlayer.imageController = images;
        soundPlayer.Sound = images.Sound;
        soundPlayer.free = new AudioClip("free");
        soundPlayer.buy = new AudioClip("buy");
        soundPlayer.feed = new AudioClip("feed");
        soundPlayer.tap = new AudioClip("tap");
        soundPlayer.tapcat = new AudioClip("tapcat");
        soundPlayer.work = new AudioClip("work");
        GameObject music = Obj("StaticMusic", null);
        // The music player gets its own object and AudioSource, apart from the sound player's.
        MusicPlayer musicPlayer = music.AddComponent<MusicPlayer>();
        musicPlayer.musicSource = music.AddComponent<AudioSource>();
        musicPlayer.button = new AudioClip("button");
        musicPlayer.addStat = new AudioClip("add_stat");
        screen.main = new AudioClip("menu_music");
        screen.game = new AudioClip("music");
    }
}
