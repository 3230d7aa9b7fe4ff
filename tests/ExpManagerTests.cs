/*
 * Checks ExpManager, which holds the stats that cards and skins change. The tests cover the level
 * curve, card level-ups against a rebuild from saved levels, skins put on and taken off, and the
 * card and skin texts in each language. Each test starts from a fresh Arena. Stats are compared as
 * one array built from every public float field.
 */
using System.Linq;
using System.Reflection;
using Xunit;

public class ExpManagerTests : Play
{
    ExpManager exp;
    DataManager data;

    public ExpManagerTests()
    {
        Arena(() => { });
        exp = ExpManager.Instance;
        data = DataManager.Instance;
    }

    float[] Stats()
    {
        // Reflection picks up each public instance float field, so every such stat is compared
        // without being named. Stats of any other type are not checked.
        return typeof(ExpManager).GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Where(f => f.FieldType == typeof(float)).Select(f => (float)f.GetValue(exp)).ToArray();
    }

    [Fact]
    public void TheLevelCurveStartsAt196AndThen413()
    {
        Assert.Equal(196, exp.NeedExpAmount(1), 2);
        Assert.Equal(413.28, exp.NeedExpAmount(2), 2);
    }

    [Fact]
    public void ACardLevelUpGivesWhatTheSavedLevelRebuilds()
    {
        // Each of the 23 cards gets two more saved levels and two level-ups. InitCardAbility must
        // then rebuild the same stats from cardLevel alone.
        for (int card = 0; card < 23; card++)
        {
            data.cardLevel[card] += 2;
            exp.IncreaseCardAbility(card);
            exp.IncreaseCardAbility(card);
        }
        float[] raised = Stats();
        exp.InitCardAbility();
        Assert.Equal(raised, Stats());
        // The poro count after the rebuild must be 4.
        Assert.Equal(4, data.poroNum[0]);
    }

    [Fact]
    public void ASkinPutOnAndTakenOffLeavesEveryStatAsItWas()
    {
        float[] before = Stats();
        for (int skin = 0; skin < 12; skin++)
        {
            data.currentSkinNum = skin;
            exp.ApplySkinAbility(true);
            // Skin 11 sets E_durationTime to 4 while it is worn, and taking it off must restore
            // every stat.
            if (skin == 11) Assert.Equal(4f, exp.E_durationTime);
            exp.ApplySkinAbility(false);
            Assert.Equal(before, Stats());
        }
    }

    [Fact]
    public void CardTextsShowTheCurrentAndTheNextLevelInEachLanguage()
    {
        data.cardLevel[0] = 3;
        SaveAndLoad.languageNum = 0;
        Assert.Equal("Attack damage +15%", exp.ReturnCardInfo(0, true));
        // Card 0 at level 3 shows +15% for now and +20% for the next level. Only the next value is
        // wrapped in a color tag.
        Assert.Equal("Attack damage <color=#358519>+20%</color>", exp.ReturnCardInfo(0, false));
        Assert.Equal("Get 2 Poro", exp.ReturnCardInfo(12, false));
        SaveAndLoad.languageNum = 1;
        Assert.Equal("공격력 +15%", exp.ReturnCardInfo(0, true));
        SaveAndLoad.languageNum = 2;
        Assert.Equal("普攻傷害 <color=#358519>+20%</color>", exp.ReturnCardInfo(0, false));
        // Card 40 lies outside the cards, and its text comes back empty.
        Assert.Equal(string.Empty, exp.ReturnCardInfo(40, true));
    }

    [Fact]
    public void SkinTextsShowTheFlatAmountOnEachLine()
    {
        SaveAndLoad.languageNum = 0;
        Assert.Equal("Speed +10%\nKnockback resistance +10%", exp.ReturnSkinCardInfo(4));
        SaveAndLoad.languageNum = 1;
        Assert.Equal("여우불 2개 추가 발사", exp.ReturnSkinCardInfo(9));
    }
}
