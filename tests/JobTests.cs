using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job run as a player runs it: the example's scenes, its buttons and its frame loop.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts by booting to the main menu.
    /// </summary>
    public JobTests() => Game.Boot();

    /// <summary>
    /// Every command must give an empty reply, so an unknown button or a holder that is not active
    /// fails the test.
    /// </summary>
    static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Assert.Equal("", Game.Run(line));
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static HeroKnight Hero => Get<HeroKnight>("HeroKnight");

    static float X(string name) => GameObject.Find(name).transform.position.x;

    // 36 frames at 0.2 a frame: the hero stops at x 7.2, in contact with the skeleton at 8.
    static void ToSkeleton() => Run("click Start", "down Right", "wait 35", "up Right");

    /// <summary>
    /// Opens the blacksmith and moves to his last sentence, where Next is relabelled as the
    /// upgrade. It presses that, then lets one more frame pass.
    /// </summary>
    static void Upgrade() => Run("click Blacksmith", "click Next", "click Next", "wait 1");

    [Fact]
    public void StartLoadsTheOverWorld()
    {
        Run("click Start");
        Assert.Null(GameObject.Find("Menu"));
        Assert.NotNull(GameObject.Find("HeroKnight"));
    }

    [Fact]
    public void QuitIsRecorded()
    {
        Run("click Quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void HeroWalksFacingTheWayAndStopsOnRelease()
    {
        Run("click Start", "down Right", "wait 20");
        Assert.True(Get<Animator>("HeroKnight").GetBool("Horizontal_Move"));
        Assert.Equal(1, GameObject.Find("HeroKnight").transform.localScale.x);
        Run("up Right", "wait 5");
        // Down plus 20 waits is 21 moving frames at 0.2, so 4.2; the release and the 5 frames
        // after it add nothing.
        Assert.Equal(4.2, X("HeroKnight"), 2);
        Assert.Equal(1, GameObject.Find("HeroKnight").transform.localScale.x);
        Assert.False(Get<Animator>("HeroKnight").GetBool("Horizontal_Move"));
        Run("down Left", "wait 4");
        // Down Left plus 4 waits is 5 frames back: 4.2 - 1.0 = 3.2.
        Assert.Equal(3.2, X("HeroKnight"), 2);
        Assert.Equal(-1, GameObject.Find("HeroKnight").transform.localScale.x);
    }

    [Fact]
    public void HeroJumpsAndLands()
    {
        Run("click Start", "click Jump", "wait 10");
        Assert.True(GameObject.Find("HeroKnight").transform.position.y > 2.5f);
        Assert.Equal(-1, GameObject.Find("HeroKnight").transform.localScale.x);
        Assert.True(Get<Animator>("HeroKnight").GetBool("Jump"));
        Run("wait 100");
        // Back to 1.5, with the feet on the ground's top at 0.
        Assert.Equal(1.5, GameObject.Find("HeroKnight").transform.position.y, 3);
        Assert.False(Get<Animator>("HeroKnight").GetBool("Jump"));
    }

    [Fact]
    public void JumpInTheAirDoesNothing()
    {
        Run("click Start", "click Jump", "wait 10");
        float rising = Get<Rigidbody2D>("HeroKnight").velocity.y;
        Run("click Jump");
        // A second jump doesn't restore the upward speed, which has only dropped since the first.
        Assert.True(Get<Rigidbody2D>("HeroKnight").velocity.y < rising);
    }

    [Fact]
    public void StruckMonsterFlashesDiesAndIsRemoved()
    {
        ToSkeleton();
        Run("down Attack", "up Attack");
        var monster = Get<Monster_script>("Skeleton");
        // One strike leaves the skeleton at 90 and tints it red.
        Assert.Equal(90, monster.monster_hp);
        Assert.Equal(new Color(1f, 0.4f, 0.4f), Get<SpriteRenderer>("Skeleton").color);
        Run("down Attack", "wait 8", "up Attack");
        Assert.True(monster.isDeath);
        Assert.True(Get<Animator>("Skeleton").GetBool("Death"));
        Run("wait 45");
        // Still there 45 frames after dying, and gone within 10 more.
        Assert.NotNull(GameObject.Find("Skeleton"));
        Assert.False(Get<Animator>("Skeleton").GetBool("Attack"));
        Run("wait 10");
        Assert.Null(GameObject.Find("Skeleton"));
        // The skeleton died before landing a blow on the hero.
        Assert.Equal(100, Hero.HP);
    }

    [Fact]
    public void HitsOnADyingMonsterAreIgnored()
    {
        ToSkeleton();
        Run("down Attack", "wait 60");
        Assert.Null(GameObject.Find("Skeleton"));
    }

    [Fact]
    public void SwordAnimationFollowsTheButtons()
    {
        Run("click Start", "down Right", "down Attack");
        Assert.True(Get<Animator>("Sword").GetBool("isMoveAttack"));
        Assert.Equal(1, GameObject.Find("Sword").transform.localScale.x);
        Run("up Attack", "up Right", "down Attack");
        Assert.False(Get<Animator>("Sword").GetBool("isMoveAttack"));
        Assert.True(Get<Animator>("Sword").GetBool("isAttack"));
        Assert.Equal(1, GameObject.Find("Sword").transform.localScale.x);
    }

    [Fact]
    public void MonsterHurtsTheHeroOnceASecondUntilHeDies()
    {
        ToSkeleton();
        Run("wait 55");
        // The first blow lands within 55 frames of arriving, and the next 50 frames later.
        Assert.Equal("90", Get<Text>("HPText").text);
        Run("wait 50");
        Assert.Equal(80, Hero.HP);
        // Eight more blows, 50 frames apart, bring 80 to 0 within 450 frames; that ends the game
        // and removes the hero.
        Run("wait 450");
        Assert.True(Application.quitRequested);
        Assert.Null(GameObject.Find("HeroKnight"));
    }

    [Fact]
    public void NoDamageOnceOutOfContact()
    {
        ToSkeleton();
        // 11 frames back take the hero from 7.2 to 5.0, out of the skeleton's reach, so only the
        // first blow lands.
        Run("wait 55", "down Left", "wait 10", "up Left", "wait 100");
        Assert.Equal(90, Hero.HP);
    }

    [Fact]
    public void BarsShowHpAndMana()
    {
        ToSkeleton();
        Hero.Mana = 25;
        Run("wait 55");
        // Fill is the value over 100: 90 gives 0.9 and 25 gives 0.25.
        Assert.Equal(0.9f, Get<Image>("HPBar").fillAmount);
        Assert.Equal(0.25f, Get<Image>("ManaBar").fillAmount);
    }

    [Fact]
    public void VillagerWalksToAnEndIdlesAndTurns()
    {
        Run("click Start", "wait 170");
        Assert.True(Get<Animator>("Villager").GetBool("isIdle"));
        // From -225 to -209 is 16 units; turned round, the scale's x is -3.5.
        Assert.Equal(-209, X("Villager"), 0);
        Assert.Equal(-3.5f, GameObject.Find("Villager").transform.localScale.x);
        Run("wait 240");
        Assert.Equal(-209, X("Villager"), 0);
        Run("wait 20");
        Assert.False(Get<Animator>("Villager").GetBool("isIdle"));
        Assert.True(X("Villager") < -210);
    }

    [Fact]
    public void VillagerTalksSentenceBySentence()
    {
        Run("click Start", "click Villager");
        Assert.Equal("Житель", Get<Text>("NameText").text);
        // The text is typed out over frames, so after the click's single frame only two letters
        // show; 30 frames finish a sentence.
        Assert.Equal("Зд", Get<Text>("DialogueText").text);
        Assert.True(Get<Animator>("DialogueBox").GetBool("boxOpen"));
        Run("wait 30", "click Next", "wait 30");
        Assert.Equal("За деревней бродят скелеты.", Get<Text>("DialogueText").text);
        // The villager has three sentences, so this Next shows the last one and the next Next
        // closes the box.
        Run("click Next", "click Next");
        Assert.False(Get<Animator>("DialogueBox").GetBool("boxOpen"));
    }

    [Fact]
    public void OnlyTheUpgradeOfferRelabelsItsLastSentence()
    {
        Run("click Start", "click Villager", "click Next", "click Next");
        // The villager's last sentence keeps the default label.
        Assert.Equal("Далее >>", Get<Text>("NextText").text);
        Run("click Blacksmith", "click Next");
        Assert.Equal("Улучшить", Get<Text>("NextText").text);
        Assert.Equal("Нет", Get<Text>("StopText").text);
    }

    [Fact]
    public void BlacksmithUpgradesTheSwordForCoins()
    {
        Run("click Start");
        Upgrade();
        Upgrade();
        Assert.Equal(20, Hero.Money);
        Assert.Equal(3, Get<UpgradeSword>("UpgradeSword").SwordLevel);
        var slot = GameObject.Find("SwordSlot").transform;
        Assert.Equal(1, slot.childCount);
        // The slot holds only the current level's button.
        Assert.Equal("SwordBTN (3)(Clone)", slot.GetChild(0).name);
    }

    [Fact]
    public void UpgradeWithTooFewCoinsOrAtTheCapChangesNothing()
    {
        Run("click Start");
        Hero.Money = 5;
        Upgrade();
        Assert.Equal(1, Get<UpgradeSword>("UpgradeSword").SwordLevel);
        Assert.Equal(1, GameObject.Find("SwordSlot").transform.childCount);
        Hero.Money = 500;
        Get<UpgradeSword>("UpgradeSword").SwordLevel = 20;
        Upgrade();
        Assert.Equal(500, Hero.Money);
        Assert.Equal(0, GameObject.Find("SwordSlot").transform.childCount);
    }

    [Fact]
    public void ItemIsPickedUpAndDroppedBackIntoTheWorld()
    {
        // 11 moving frames bring the hero to -2.2, his box's edge to -2.7, past the first potion's
        // edge at -2.5.
        Run("click Start", "down Left", "wait 10", "up Left");
        var bag = Get<inventory>("HeroKnight");
        Assert.Equal(new[] { true, false }, bag.isFull);
        Assert.Null(GameObject.Find("Potion(Clone)"));
        Run("click Chest", "click Slot1", "wait 1");
        Assert.Equal(new[] { false, false }, bag.isFull);
        // A dropped item lands 2 units to the right of the hero.
        Assert.Equal(X("HeroKnight") + 2, X("Potion(Clone)"), 3);
    }

    [Fact]
    public void ItemStaysInTheWorldWhenEverySlotIsFull()
    {
        Run("click Start", "down Left", "wait 40", "up Left");
        Assert.Equal(new[] { true, true }, Get<inventory>("HeroKnight").isFull);
        // Both slots already hold a potion when the hero reaches the third, so it stays at -7.
        Assert.Equal(-7, X("Potion"));
    }

    [Fact]
    public void TreeIsChoppedWithENearItOnly()
    {
        Run("click Start", "key E");
        Assert.NotNull(GameObject.Find("Tree"));
        // 86 frames right put the hero at 17.2, within reach of the tree at 20.
        Run("down Right", "wait 85", "up Right", "key E");
        Assert.Null(GameObject.Find("Tree"));
    }

    [Fact]
    public void DayTurnsToNightAndBack()
    {
        Run("click Start", "wait 16705");
        var time = Get<WorldTime>("Sun");
        Assert.True(time.isNight);
        Assert.True(Get<Light>("Sun").intensity <= 0);
        Run("wait 16705");
        Assert.False(time.isNight);
        Assert.True(Get<Light>("Sun").intensity >= 0.85f);
    }

    [Fact]
    public void BackgroundLayersFollowTheCameraAtTheirRates()
    {
        Run("click Start", "down Right", "wait 20", "up Right");
        // The camera follows the hero to 4.2, and each layer moves by its factor: 4.2 × 0.9 = 3.78
        // and 4.2 × 0.5 = 2.1.
        Assert.Equal(3.78, X("Layer-0"), 2);
        Assert.Equal(2.1, X("Layer-1"), 2);
    }
}
