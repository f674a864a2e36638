using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes, built from the game's own classes with the fields that the inspector would set.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent when there is
    /// one.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.SetParent(parent);
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj;
    }

    static void Box(GameObject obj, float width, float height, bool trigger = false)
    {
        var box = obj.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    static Text Label(string name, Transform parent = null, string text = "")
    {
        var label = Make(name, parent: parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Talk(GameObject obj, int type, string name, params string[] sentences)
    {
        var trigger = obj.AddComponent<DialogueTrigger>();
        trigger.DialogueType = type;
        trigger.dialogue = new Dialogue { name = name, sentences = sentences };
    }

    public static void MainMenu()
    {
        Make("Menu").AddComponent<MasterMenu>();
    }

    public static void OverWorld()
    {
        // Centred at -5 and 10 high, the ground's box spans y from -10 to 0, so its top is at 0.
        Box(Make("Ground", 0, -5), 1000, 10);

        // Prefabs are kept under an inactive holder, out of play.
        var prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        var potion = Make("Potion", parent: prefabs.transform);
        Box(potion, 1, 1, true);
        var potionButton = Make("PotionBTN", parent: prefabs.transform);
        potion.AddComponent<PickUp>().slotBtn = potionButton;
        potionButton.AddComponent<Spawn>().item = potion;
        // 21 entries, so each level from 1 to 20 indexes its own button; entry 0 stays null.
        var swordButtons = new GameObject[21];
        for (int level = 1; level <= 20; level++)
        {
            swordButtons[level] = Make("SwordBTN (" + level + ")", parent: prefabs.transform);
            swordButtons[level].AddComponent<SwordScript>();
        }

        var hpText = Label("HPText");
        var hpBar = Make("HPBar");
        // Each bar's control script gets the Image on its own object.
        hpBar.AddComponent<HPControl>().healthbar = hpBar.AddComponent<Image>();
        var manaBar = Make("ManaBar");
        manaBar.AddComponent<ManaControl>().manabar = manaBar.AddComponent<Image>();
        var panel = Make("InventoryPanel");
        panel.SetActive(false);
        var slots = new[] { Make("Slot1", parent: panel.transform), Make("Slot2", parent: panel.transform) };
        // Each slot's i is its index in the bag's slots and isFull arrays.
        for (int i = 0; i < slots.Length; i++)
            slots[i].AddComponent<Slot>().i = i;
        var swordSlot = Make("SwordSlot");
        // The sword slot starts with a copy of the level 1 button, named "SwordBTN (1)(Clone)";
        // the copy keeps the prefab's activeSelf of true and is active under its new parent.
        Object.Instantiate(swordButtons[1], swordSlot.transform);
        var dialogueBox = Make("DialogueBox");
        var dialogue = dialogueBox.AddComponent<DialogueManager>();
        dialogue.boxAnim = dialogueBox.AddComponent<Animator>();
        dialogue.nameText = Label("NameText", dialogueBox.transform);
        dialogue.dialogueText = Label("DialogueText", dialogueBox.transform);
        dialogue.nextText = Label("NextText", dialogueBox.transform, "Далее >>");
        dialogue.stopText = Label("StopText", dialogueBox.transform);
        dialogue.startAnim = Make("TalkButton").AddComponent<Animator>();

        // At y 1.5, a box 3 high has its bottom at 0, on the ground's top; the skeleton and
        // villager stand the same way.
        var hero = Make("HeroKnight", 0, 1.5f, tag: "Player");
        hero.AddComponent<Rigidbody2D>();
        Box(hero, 1, 3);
        var knight = hero.AddComponent<HeroKnight>();
        knight.hpTxt = hpText;
        knight.animator = hero.AddComponent<Animator>();
        knight.Money = 50;
        var bag = hero.AddComponent<inventory>();
        bag.slots = slots;
        // One flag per slot, all false at start.
        bag.isFull = new bool[slots.Length];
        bag.inventoryGO = panel;
        // A child of the hero, so the camera moves with him.
        var camera = Make("Main Camera", parent: hero.transform, tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<ParallaxCamera>();
        var sword = Make("Sword", parent: hero.transform);
        sword.AddComponent<Sword>().animator = sword.AddComponent<Animator>();

        // A trigger at x 8 with edges at 7.5 and 8.5, so it overlaps the hero's box once he is
        // past x 7.
        var skeleton = Make("Skeleton", 8, 1.5f, tag: "Enemy");
        Box(skeleton, 1, 3, true);
        skeleton.AddComponent<SpriteRenderer>();
        skeleton.AddComponent<Monster_script>().animator = skeleton.AddComponent<Animator>();

        var villager = Make("Villager", -225, 1.5f);
        villager.AddComponent<Rigidbody2D>();
        Box(villager, 1, 3);
        var npc = villager.AddComponent<NPC>();
        npc.animator = villager.AddComponent<Animator>();
        npc.m_speed = 5f;
        Talk(villager, 1, "Житель", "Здравствуй, рыцарь!", "За деревней бродят скелеты.", "Береги себя.");

        var smith = Make("UpgradeSword", 4, 1.5f, tag: "UpgradeSword");
        var upgrade = smith.AddComponent<UpgradeSword>();
        upgrade.SlotBtn = swordSlot;
        for (int level = 1; level <= 20; level++)
            typeof(UpgradeSword).GetField("Level" + level + "Btn").SetValue(upgrade, swordButtons[level]);
        // Type 2, unlike the villager's 1, is the dialogue whose last sentence relabels Next and
        // Stop as the upgrade offer.
        Talk(smith, 2, "Кузнец", "Могу наточить твой меч.", "Десять монет за каждый уровень.");

        foreach (var x in new[] { -3f, -5f, -7f })
            Object.Instantiate(potion, new Vector3(x, 1, 0), Quaternion.identity).name = "Potion";

        // Tall enough that its check circle reaches the hero's box but not the ground.
        var tree = Make("Tree", 20, 6);
        Box(tree, 1, 12);
        tree.AddComponent<Tree_script>();

        var sun = Make("Sun");
        sun.AddComponent<Light>().intensity = 0.85f;
        sun.AddComponent<WorldTime>();

        var background = Make("Background");
        background.AddComponent<ParallaxBackground>();
        Make("Sky", parent: background.transform).AddComponent<ParallaxLayer>().parallaxFactor = 0.9f;
        Make("Hills", parent: background.transform).AddComponent<ParallaxLayer>().parallaxFactor = 0.5f;
    }
}
