/*
 * Builds the farm scene: a root camera, a UI canvas and a text canvas, a shop manager with six
 * ability entries, a touchable field with the farm manager and its poro prefab, a pooler for coins
 * and gold texts, five tutorial hints, a loading panel, panel buttons and the options panel.
 * Components are created first and then handed to one another through public fields, so later
 * steps use objects that earlier steps stored. The loading panel is built before the rift button
 * because that button's listeners capture it. Hint and Poro return the pieces that Farm stores.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Farm()
    {
        // A null parent puts the camera at the scene root; its TouchInput mask selects the "Touch"
        // layer that the field is given below.
        MainCamera(null, 0f);
        Transform canvas = Make.Obj("Canvas").transform;
        Transform textCanvas = Make.Obj("TextCanvas").transform;

        ShopManager shop = Make.Obj("ShopManager").AddComponent<ShopManager>();
        shop.shopPro = new ShopManager.ShopProperty[6];
        // Every entry starts at sumAbility 1; only indexes 4 and 5 are then changed, to 10 and
        // 0.5, so entries 0 to 3 keep 1.
        for (int i = 0; i < shop.shopPro.Length; i++) shop.shopPro[i] = new ShopManager.ShopProperty { sumAbility = 1 };
        shop.shopPro[4].sumAbility = 10;
        shop.shopPro[5].sumAbility = 0.5;

        GameObject field = Make.Obj("FarmManager", null, 0f, -0.5f);
        // The field must be on the "Touch" layer to fall inside the mask that MainCamera gives
        // TouchInput; its box is solid, not a trigger.
        field.layer = LayerMask.NameToLayer("Touch");
        Make.Box(field, 8f, 4f, false);
        FarmManager farm = field.AddComponent<FarmManager>();
        farm.goldText = Make.Text("GoldText", canvas, 2.5f, 4.5f);
        farm.poro = Poro();

        ObjectPooler pooler = Make.Obj("ObjectPooler").AddComponent<ObjectPooler>();
        pooler.textCanvas = textCanvas;
        pooler.farmCoin = Make.Prefab("FarmCoin");
        pooler.farmCoin.AddComponent<SpriteRenderer>();
        // The disable event sits on the "Anim" child with its one-second clip, and DamageText goes
        // on that child, not on the coin root.
        Make.Anim(Make.Obj("Anim", pooler.farmCoin.transform), 1f, "DisableGameObject").gameObject.AddComponent<DamageText>();
        pooler.farmGoldText = Make.PooledText("FarmGoldText", 1f);

        FarmTutorial tutorial = Make.Obj("FarmTutorial", canvas).AddComponent<FarmTutorial>();
        tutorial.arialFont = Arial;
        // Hint writes the panel and its text straight into the tutorial's fields through out
        // parameters and returns the tween; each hint starts closed because Make.Panel creates it
        // inactive.
        tutorial.riftTutorialET = Hint("RiftTutorial", canvas, out tutorial.riftTutorial, out tutorial.riftTutorialText);
        tutorial.storageTutorialET = Hint("StorageTutorial", canvas, out tutorial.storageTutorial, out tutorial.storageTutorialText);
        tutorial.shopTutorialET = Hint("ShopTutorial", canvas, out tutorial.shopTutorial, out tutorial.shopTutorialText);
        tutorial.firerootTutorialET = Hint("FirerootTutorial", canvas, out tutorial.firerootTutorial, out tutorial.firerootTutorialText);
        tutorial.poroCookieTutorialET = Hint("PoroCookieTutorial", canvas, out tutorial.poroCookieTutorial, out tutorial.poroCookieTutorialText);

        LoadingPanelController loading = LoadingPanel(canvas);
        farm.loadingPanel = loading;

        // Listeners are added in this order: entry sound, music fade to "stage", loading panel in,
        // then the scene change to "stage".
        tutorial.riftButton = Make.Button("RiftButton", canvas,
            () => SoundManager.Instance.EnterStageSound(),
            () => SoundManager.Instance.FadeOutAndPlayMusic("stage"),
            loading.LoadingPanelIn,
            () => loading.GotoNextScene("stage"));

        GameObject storage = Make.Obj("StoragePanel", canvas, 0f, 0f, false);
        // Each panel starts inactive; its open and close buttons toggle it first and then call the
        // tutorial's matching callback.
        tutorial.storageButton = Make.Button("StorageButton", canvas, () => storage.SetActive(true), tutorial.OpenStorageInTutorial);
        Make.Button("StorageCloseButton", storage.transform, () => storage.SetActive(false), tutorial.CloseStorageInTutorial);

        GameObject shopPanel = Make.Obj("ShopPanel", canvas, 0f, 0f, false);
        tutorial.shopButton = Make.Button("ShopButton", canvas, () => shopPanel.SetActive(true), tutorial.OpenShopInTutorial);
        Make.Button("ShopCloseButton", shopPanel.transform, () => shopPanel.SetActive(false), tutorial.CloseShopInTutorial);

        GameObject fireroot = Make.Obj("FirerootPanel", canvas, 0f, 0f, false);
        tutorial.firerootButton = Make.Button("FirerootButton", canvas, () => fireroot.SetActive(true), tutorial.OpenFirerootInTutorial);
        Make.Button("FirerootCloseButton", fireroot.transform, () => fireroot.SetActive(false), tutorial.CloseFirerootInTutorial);
        Make.Button("FirerootAdButton", fireroot.transform, () => AdsManager.Instance.ShowRewardAds(1));

        Make.Button("FoodAdButton", canvas, farm.ShowFoodAds);

        Options(canvas);
    }

    /// <summary>
    /// For name "ShopTutorial" this makes a closed panel "ShopTutorial" with a child text
    /// "ShopTutorialText".
    /// </summary>
    static EasyTween Hint(string name, Transform canvas, out GameObject panel, out Text text)
    {
        EasyTween tween = Make.Panel(name, canvas);
        panel = tween.gameObject;
        text = Make.Text(name + "Text", panel.transform);
        return tween;
    }

    // The poro prefab: it wanders inside its bounds, spits gold and burrows now and then.
    static GameObject Poro()
    {
        GameObject poro = Make.Prefab("Poro", "Poro");
        PoroController controller = poro.AddComponent<PoroController>();
        // The controller's bounds run from -3.5 to 3.5 on x and from -2.3 to 1.3 on y, and the
        // prefab is tagged "Poro".
        controller.minX = -3.5f;
        controller.maxX = 3.5f;
        controller.minY = -2.3f;
        controller.maxY = 1.3f;
        controller.idleSprite = Make.Sprite("poroIdle");
        controller.happySprite = Make.Sprite("poroHappy");

        GameObject sprite = Make.Obj("PoroSprite", poro.transform);
        controller.poroSpriteRenderer = sprite.AddComponent<SpriteRenderer>();
        // The renderer starts on the idle sprite; the happy sprite is only stored for the
        // controller.
        controller.poroSpriteRenderer.sprite = controller.idleSprite;
        controller.poroAnimator = sprite.AddComponent<Animator>();
        controller.shadow = Make.Obj("Shadow", poro.transform);
        // The burrow image and burrow effect start inactive, while the shadow and both particle
        // systems start active.
        controller.burrowImage = Make.Obj("BurrowImage", poro.transform, 0f, 0f, false);
        controller.burrowSpriteRenderer = controller.burrowImage.AddComponent<SpriteRenderer>();
        controller.burrowEffect = Make.Obj("BurrowEffect", poro.transform, 0f, 0f, false);
        controller.dustEffect = Make.Obj("DustEffect", poro.transform).AddComponent<ParticleSystem>();
        controller.happyEffect = Make.Obj("HappyEffect", poro.transform).AddComponent<ParticleSystem>();
        return poro;
    }
}
